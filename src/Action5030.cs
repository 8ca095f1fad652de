/*
 * Defines the Gaussian blur action, whose kernel size and sigma are collected in lists and sent
 * with the image to SmoothIntent.SigemaFunction. Unlike the adjustment actions, it routes through
 * SmoothIntent rather than AdjustIntent.
 */
using SmartCoalApplication.Adjust;
using SmartCoalApplication.Core;
using SmartCoalApplication.Core.Param;
using OpenCvSharp;
using System;
using System.Drawing;
using SmartCoalApplication.Resources;

namespace SmartCoalApplication.Data.Action
{

    /// <summary>
    /// 高斯模糊
    /// </summary>
    public class Action5030 : ParamObject
    {
        /// <summary>
        /// 高斯模糊
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return SmoothIntent.SigemaFunction(src, Lists);
        }
        /// <summary>
        /// 高斯模糊初始化
        /// </summary>
        public Action5030() : base()
        {
            MenuId = ActionType.图像处理高斯模糊;
            OpenImage = "current";
            // KernelSize is an OddNumber from 3 to 255 that starts at 3, the smallest odd size it
            // allows.
            OddNumber KernelSize = new OddNumber(3, 255)
            {
                key = "KernelSize",
                name = PdnResources.GetString("Menu.ImageProcessing.smooth.Innercoreradius.text"),
                initialValue = 3,
                value = 3
            };
            lists.Add(KernelSize);
            // Sigma has a decimal lower bound of 0.1m, so it cannot be set to 0. It starts at 1
            // with one decimal place.
            DecimalNumber Sigma = new DecimalNumber(0.1m, 127)
            {
                key = "Sigma",
                name = PdnResources.GetString("Menu.Image.Sigma.Text"),
                DecimalPlaces = 1,
                initialValue = 1,
                value = 1
            };
            lists.Add(Sigma);

        }
    }
}
