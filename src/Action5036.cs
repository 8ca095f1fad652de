/*
 * Defines the wavelet denoising action with one odd KernelSize parameter, and hands the image and
 * Lists to SmoothIntent.WaveletDenoising.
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
    /// 小波去噪
    /// </summary>
    public class Action5036 : ParamObject
    {
        /// <summary>
        /// 小波去噪
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return SmoothIntent.WaveletDenoising(src, Lists);
        }
        /// <summary>
        /// 小波去噪初始化
        /// </summary>
        public Action5036() : base()
        {
            MenuId = ActionType.图像处理小波去噪;
            OpenImage = "current";
            // KernelSize accepts odd values from 3 to 255 and starts at 3. Its label is the radius
            // resource string.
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
