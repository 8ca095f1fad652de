/*
 * Sets up the colour-balance action with three integer entries, Red, Green and Blue, and passes
 * the image plus Lists to AdjustIntent.ColorBalanceFunction. The entries are added to lists in
 * that order, and each uses a fixed key while its display name comes from localized resources.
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
    /// 色彩平衡
    /// </summary>
    public class Action5013 : ParamObject
    {

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.ColorBalanceFunction(src, Lists);
        }
        public Action5013() : base()
        {
            MenuId = ActionType.图像处理色彩平衡;
            OpenImage = "current";

            // Each channel ranges from -100 to 100 and starts at 0, the centre of that range, and
            // all three channels share exactly these bounds and defaults.
            IntegerNumber Red = new IntegerNumber(-100, 100)
            {
                key = "Red",
                name = PdnResources.GetString("Menu.hong.Text"),
                initialValue = 0,
                value = 0
            };
            lists.Add(Red);
            IntegerNumber Green = new IntegerNumber(-100, 100)
            {
                key = "Green",
                name = PdnResources.GetString("Menu.lv.Text"),
                initialValue = 0,
                value = 0
            };
            lists.Add(Green);
            IntegerNumber Blue = new IntegerNumber(-100, 100)
            {
                key = "Blue",
                name = PdnResources.GetString("Menu.lan.Text"),
                initialValue = 0,
                value = 0
            };
            lists.Add(Blue);

        }
    }
}
