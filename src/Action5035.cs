/*
 * Configures the bilateral filter action with a neighbourhood diameter and two sigma values, added
 * to lists in that order. It forwards the image and Lists to SmoothIntent.BilateralFiltering.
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
    /// 双边滤波
    /// </summary>
    public class Action5035 : ParamObject
    {
        /// <summary>
        /// 双边滤波
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return SmoothIntent.BilateralFiltering(src, Lists);
        }
        /// <summary>
        /// 双边滤波
        /// </summary>
        public Action5035() : base()
        {
            MenuId = ActionType.图像处理双边滤波;
            OpenImage = "current";
            // Diameter is an OddNumber with a minimum of 1 rather than the 3 used by the other
            // filter actions, and it defaults to 1.
            OddNumber Diameter = new OddNumber(1, 255)
            {
                key = "Diameter",
                name = PdnResources.GetString("Menu.ImageProcessing.smooth.Neighborhooddiameter.text"),
                initialValue = 1,
                value = 1
            };
            lists.Add(Diameter);
            // SigmaColor and SigmaSpace are integers from 1 to 200 starting at 1. Their labels
            // append C and S to the shared Sigma resource string so the two can be told apart.
            IntegerNumber SigmaColor = new IntegerNumber(1, 200)
            {
                key = "SigmaColor",
                name = PdnResources.GetString("Menu.Image.Sigma.Text") + "C",
                initialValue = 1,
                value = 1
            };
            lists.Add(SigmaColor);
            IntegerNumber SigmaSpace = new IntegerNumber(1, 200)
            {
                key = "SigmaSpace",
                name = PdnResources.GetString("Menu.Image.Sigma.Text") + "S",
                initialValue = 1,
                value = 1
            };
            lists.Add(SigmaSpace);
        }
    }
}
