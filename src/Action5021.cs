/*
 * Sets up the contour-enhancement action with a single Strength parameter, and delegates to
 * AdjustIntent.EnhanceContourFunction, passing the image and Lists.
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
    /// 轮廓增强
    /// </summary>
    public class Action5021 : ParamObject
    {
        /// <summary>
        /// 轮廓增强
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.EnhanceContourFunction(src, Lists);
        }
        /// <summary>
        /// 轮廓增强初始化
        /// </summary>
        public Action5021() : base()
        {
            MenuId = ActionType.图像处理轮廓增强;
            OpenImage = "current";

            // Strength is an integer from 1 to 32 that starts at its minimum, 1, so zero can never
            // be passed through this entry.
            IntegerNumber Strength = new IntegerNumber(1, 32)
            {
                key = "Strength",
                name = PdnResources.GetString("Menu.strength.text"),
                initialValue = 1,
                value = 1
            };
            lists.Add(Strength);
        }
    }
}
