/*
 * Builds the sharpen-mask action from Radius, Amount and Threshold parameters, added to lists in
 * that order. It then calls AdjustIntent.BlurMaskFunction with the image and Lists.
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
    /// 锐化蒙版
    /// </summary>
    public class Action5022 : ParamObject
    {
        /// <summary>
        /// 锐化蒙版
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.BlurMaskFunction(src, Lists);
        }
        /// <summary>
        /// 锐化蒙版初始化
        /// </summary>
        public Action5022() : base()
        {
            MenuId = ActionType.图像处理锐化蒙版;
            OpenImage = "current";
            // Radius is a decimal from 0 to 15 with three decimal places. Every parameter in this
            // action starts at 0, the low end of its range.
            DecimalNumber Radius = new DecimalNumber(0, 15)
            {
                key = "Radius",
                name = PdnResources.GetString("Menu.radius.text"),
                DecimalPlaces = 3,
                initialValue = 0,
                value = 0
            };
            lists.Add(Radius);
            // Amount allows 0 to 300 with one decimal place, a much wider scale than Radius.
            DecimalNumber Amount = new DecimalNumber(0, 300)
            {
                key = "Amount",
                name = PdnResources.GetString("Menu.ImageProcessing.Sharpen.magnitude.text"),
                DecimalPlaces = 1,
                initialValue = 0,
                value = 0
            };
            lists.Add(Amount);
            // Threshold is an integer from 0 to 255 starting at 0.
            IntegerNumber Threshold = new IntegerNumber(0, 255)
            {
                key = "Threshold",
                name = PdnResources.GetString("Menu.Threshold.text"),
                initialValue = 0,
                value = 0
            };
            lists.Add(Threshold);
        }
    }
}
