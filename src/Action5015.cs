/*
 * Configures the hue/saturation/brightness action. The constructor adds Hue, Saturation and
 * Brightness integer entries to lists, and PerformProcess sends the image and Lists to
 * AdjustIntent.BshTransferFunction. All three share the same range and default, so they differ
 * only in key and display name.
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
    /// 色相/饱和度/明度
    /// </summary>
    public class Action5015 : ParamObject
    {
        /// <summary>
        /// 色相/饱和度/明度
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.BshTransferFunction(src, Lists);
        }
        /// <summary>
        /// 色相/饱和度/明度
        /// </summary>
        public Action5015() : base()
        {
            MenuId = ActionType.图像处理色相饱和度明度;
            OpenImage = "current";

            // The range is 0 to 200 with a default of 100, the midpoint, so each entry opens
            // centred and can move 100 steps either way, for example down to 0 or up to 200.
            IntegerNumber Hue = new IntegerNumber(0, 200)
            {
                key = "Hue",
                name = PdnResources.GetString("Menu.ImageProcessing.adjust.Chroma.text"),
                initialValue = 100,
                value = 100
            };
            lists.Add(Hue);
            IntegerNumber Saturation = new IntegerNumber(0, 200)
            {
                key = "Saturation",
                name = PdnResources.GetString("Menu.saturation.text"),
                initialValue = 100,
                value = 100
            };
            lists.Add(Saturation);
            IntegerNumber Brightness = new IntegerNumber(0, 200)
            {
                key = "Brightness",
                name = PdnResources.GetString("Menu.luminance.text"),
                initialValue = 100,
                value = 100
            };
            lists.Add(Brightness);
        }
    }
}
