/*
 * Configures the bidirectional Gaussian blur action with separate X and Y sigma values, and passes
 * the image and Lists to SmoothIntent.GaussianFiltering.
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
    /// 双向高斯模糊
    /// </summary>
    public class Action5031 : ParamObject
    {
        /// <summary>
        /// 双向高斯模糊
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return SmoothIntent.GaussianFiltering(src, Lists);
        }
        /// <summary>
        /// 双向高斯模糊初始化
        /// </summary>
        public Action5031() : base()
        {
            MenuId = ActionType.图像处理双向高斯模糊;
            OpenImage = "current";
            // SigmaX and SigmaY share a 0.1 to 100 range, one decimal place and a 0.4 default.
            // Their display names reuse the Sigma resource string with an X or Y suffix appended,
            // which is the only thing that tells the two labels apart.
            DecimalNumber sx = new DecimalNumber(0.1m, 100)
            {
                key = "SigmaX",
                name = PdnResources.GetString("Menu.Image.Sigma.Text") + "X",
                DecimalPlaces = 1,
                initialValue = 0.4,
                value = 0.4
            };

            lists.Add(sx);
            // The Y entry is added after X, so the two keep that order in lists.
            DecimalNumber sy = new DecimalNumber(0.1m, 100)
            {
                key = "SigmaY",
                name = PdnResources.GetString("Menu.Image.Sigma.Text") + "Y",
                DecimalPlaces = 1,
                initialValue = 0.4,
                value = 0.4
            };
            lists.Add(sy);

        }
    }
}
