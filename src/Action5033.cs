/*
 * Defines the median blur action with one odd KernelSize parameter, and passes the image and Lists
 * to SmoothIntent.MedianFiltering.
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
    /// 中值模糊
    /// </summary>
    public class Action5033 : ParamObject
    {
        /// <summary>
        /// 中值模糊
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return SmoothIntent.MedianFiltering(src, Lists);
        }
        /// <summary>
        /// 中值模糊初始化
        /// </summary>
        public Action5033() : base()
        {
            MenuId = ActionType.图像处理中值模糊;
            OpenImage = "current";
            // KernelSize runs over odd values from 3 to 255 and starts at 3. Its label uses the
            // radius resource string rather than a size string.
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
