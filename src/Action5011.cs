/*
 * Defines the action registered under the grayscale menu id. It sets the "current" image target
 * and forwards each source Mat straight to AdjustIntent.Bgr2GrayFunction, taking no user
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
    /// 灰度化
    /// </summary>
    public class Action5011 : ParamObject
    {
        /// <summary>
        /// 灰度化
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.Bgr2GrayFunction(src);
        }

        public Action5011()
        {
            MenuId = ActionType.图像处理灰度化;
            OpenImage = "current";
        }
    }
}
