/*
 * Sets up the low-pass filter action with kernel sizes along X and Y plus a repeat count. It calls
 * SmoothIntent.LowPassFiltering with the image and Lists.
 */
using SmartCoalApplication.Adjust;
using SmartCoalApplication.Core;
using SmartCoalApplication.Core.Param;
using OpenCvSharp;
using System;
using SmartCoalApplication.Resources;

namespace SmartCoalApplication.Data.Action
{
    /// <summary>
    /// 低通滤波
    /// </summary>
    public class Action5032 : ParamObject
    {
        /// <summary>
        /// 低通滤波
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return SmoothIntent.LowPassFiltering(src, Lists);
        }
        /// <summary>
        /// 低通滤波初始化
        /// </summary>
        public Action5032() : base()
        {
            MenuId = ActionType.图像处理低通滤波;
            OpenImage = "current";
            // Both kernel dimensions are OddNumber entries from 3 to 255 that start at 3 and can
            // be set independently, for example 3 by 7. Their labels take the radius resource
            // string plus X or Y.
            OddNumber KernelSizeX = new OddNumber(3, 255)
            {
                key = "KernelSizeX",
                name = PdnResources.GetString("Menu.radius.text") + "X",
                initialValue = 3,
                value = 3
            };
            lists.Add(KernelSizeX);
            OddNumber KernelSizeY = new OddNumber(3, 255)
            {
                key = "KernelSizeY",
                name = PdnResources.GetString("Menu.radius.text") + "Y",
                initialValue = 3,
                value = 3
            };
            lists.Add(KernelSizeY);
            // Count is an integer from 1 to 100 starting at 1, so it can never be 0.
            IntegerNumber Count = new IntegerNumber(1, 100)
            {
                key = "Count",
                name = PdnResources.GetString("Menu.numberoftimes.text"),
                initialValue = 1,
                value = 1
            };
            lists.Add(Count);

        }
    }
}
