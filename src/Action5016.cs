/*
 * Builds the brightness/contrast/gamma action from one integer and two decimal parameters, and
 * forwards the image and Lists to AdjustIntent.BCGTransferFunction. Entries are added to lists in
 * the order Brightness, Contrast, Gamma.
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
    /// 亮度/对比度/伽马值
    /// </summary>
    public class Action5016 : ParamObject
    {
        /// <summary>
        /// 亮度/对比度/伽马值
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.BCGTransferFunction(src, Lists);
        }
        /// <summary>
        /// 亮度/对比度/伽马值初始化
        /// </summary>
        public Action5016() : base()
        {
            MenuId = ActionType.图像处理亮度对比度伽马值;
            OpenImage = "current";
            // Brightness spans -100 to 100 and starts at 0, the middle of its range.
            IntegerNumber Brightness = new IntegerNumber(-100, 100)
            {
                key = "Brightness",
                name = PdnResources.GetString("Menu.luminance.text"),
                initialValue = 0,
                value = 0
            };
            lists.Add(Brightness);

            // Contrast and Gamma both run from 0 to 2 with one decimal place and start at 1, the
            // centre of that range. The d suffix makes the initial values double literals.
            DecimalNumber Contrast = new DecimalNumber(0, 2)
            {
                key = "Contrast",
                name = PdnResources.GetString("Menu.Contrast.text"),
                DecimalPlaces = 1,
                initialValue = 1d,
                value = 1d
            };
            lists.Add(Contrast);
            DecimalNumber Gamma = new DecimalNumber(0, 2)
            {
                key = "Gamma",
                name = PdnResources.GetString("Menu.Gammavalue.text"),
                DecimalPlaces = 1,
                initialValue = 1d,
                value = 1d
            };
            lists.Add(Gamma);
        }
    }
}
