/*
 * Defines the colour-inversion menu action. It records its menu id and the "current" image
 * setting, and hands each source Mat unchanged to AdjustIntent.ReverseColorFunction, with no user
 * parameters.
 */
using SmartCoalApplication.Adjust;
using SmartCoalApplication.Core;
using SmartCoalApplication.Core.Param;
using OpenCvSharp;
using System;

namespace SmartCoalApplication.Data.Action
{
    /// <summary>
    /// 反色
    /// </summary>
    public class Action5010 : ParamObject
    {
        /// <summary>
        /// 反色
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.ReverseColorFunction(src);
        }

        public Action5010()
        {
            MenuId = ActionType.图像处理反色;
            OpenImage = "current";
        }
    }
}
