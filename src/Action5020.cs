/*
 * Configures the portrait skin-smoothing action with a Threshold and an odd Size parameter, then
 * passes the image and Lists to AdjustIntent.PortrayFunction. Threshold is added to lists before
 * Size.
 */
using SmartCoalApplication.Adjust;
using SmartCoalApplication.Core;
using SmartCoalApplication.Core.Param;
using OpenCvSharp;
using System;
using System.Drawing;
using SmartCoalApplication.Resources;

namespace SmartCoalApplication.Data.Action
{
    /// <summary>
    /// 人像磨皮
    /// </summary>
    public class Action5020 : ParamObject
    {
        /// <summary>
        /// 人像磨皮
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.PortrayFunction(src, Lists);
        }
        /// <summary>
        /// 人像磨皮
        /// </summary>
        public Action5020() : base()
        {
            MenuId = ActionType.图像处理人像磨皮;
            OpenImage = "current";
            // Threshold is an integer from 0 to 255 and starts at 10.
            IntegerNumber Threshold = new IntegerNumber(0, 255)
            {
                key = "Threshold",
                name = PdnResources.GetString("Menu.Threshold.text"),
                initialValue = 10,
                value = 10
            };
            lists.Add(Threshold);
            // Size is an OddNumber limited to 3 through 99 with a default of 15. That default is
            // itself odd, so the initial value already satisfies the odd constraint.
            OddNumber Size = new OddNumber(3, 99)
            {
                key = "Size",
                name = PdnResources.GetString("Menu.sizeed.text"),
                initialValue = 15,
                value = 15
            };
            lists.Add(Size);
        }
    }
}
