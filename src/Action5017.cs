/*
 * Sets up the rotation action with an angle and a background colour, and hands the image and Lists
 * to AdjustIntent.MatRotate. The angle is added to lists before the colour.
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
    /// 旋转
    /// </summary>
    public class Action5017 : ParamObject
    {
        /// <summary>
        /// 旋转
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.MatRotate(src, Lists);
        }
        /// <summary>
        /// 旋转初始化
        /// </summary>
        public Action5017() : base()
        {
            MenuId = ActionType.图像处理旋转;
            OpenImage = "current";
            // The angle allows -360 to 360 with two decimal places and starts at 0.
            DecimalNumber rotate = new DecimalNumber(-360, 360)
            {
                key = "Rotate",
                name = PdnResources.GetString("Menu.Imagerotation.text"),
                DecimalPlaces=2,
                initialValue = 0d,
                value = 0d
            };
            lists.Add(rotate);
            // The background colour defaults to light gray, RGB 225,225,225, packed to an ARGB
            // integer. Color.FromArgb with three arguments sets alpha to 255, so the colour is
            // opaque.
            ColorNumber colorNumber = new ColorNumber
            {
                key = "phaseColor",
                name = PdnResources.GetString("Menu.backgroundcolor.text"),
                Value = Color.FromArgb(225, 225, 225).ToArgb(),
                initialValue = Color.FromArgb(225, 225, 225).ToArgb(),
            };
            lists.Add(colorNumber);
        }

    }
}
