/*
 * Defines the Gaussian filter action, which has a menu id separate from the Gaussian blur action.
 * It routes the image and Lists to SmoothIntent.GaussianBlur.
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
    /// 高斯滤波
    /// </summary>
    public class Action5034 : ParamObject
    {
        /// <summary>
        /// 高斯滤波
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return SmoothIntent.GaussianBlur(src, Lists);
        }
        /// <summary>
        /// 高斯滤波初始化
        /// </summary>
        public Action5034() : base()
        {
            MenuId = ActionType.图像处理高斯滤波;
            OpenImage = "current";
            // A single odd KernelSize from 3 to 255, with a default of 3, is the only parameter;
            // no sigma entry is added here.
            OddNumber KernelSize = new OddNumber(3, 255)
            {
                key = "KernelSize",
                name = PdnResources.GetString("Menu.radius.text"),
                initialValue = 3,
                value = 3
            };
            lists.Add(KernelSize);

        }
    }
}
