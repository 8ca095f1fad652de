/*
 * Wires the shading-correction menu entry. The constructor sets only the menu id and the "current"
 * image target, and PerformProcess passes the source Mat to AdjustIntent.ShadingCorrection with no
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
    /// 阴影校正
    /// </summary>
    public class Action5014 : ParamObject
    {
        /// <summary>
        /// 阴影校正
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.ShadingCorrection(src);
        }
        public Action5014() : base()
        {
            MenuId = ActionType.图像处理阴影校正;
            OpenImage = "current";
        }
    }
}
