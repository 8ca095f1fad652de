/*
 * Builds the white-balance action's parameter set and delegates processing to
 * AdjustIntent.WhiteBalanceFunction together with Lists. The constructor creates two colour
 * parameters, then wraps them in a three-way choice so each colour belongs only to the option that
 * uses it. Only the choice itself is added to lists.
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
    /// 白平衡
    /// </summary>
    public class Action5012 : ParamObject
    {
        /// <summary>
        /// 白平衡
        /// </summary>
        public override Mat PerformProcess(Mat src)
        {
            return AdjustIntent.WhiteBalanceFunction(src, Lists);
        }

        /// <summary>
        /// 白平衡菜单初始化
        /// </summary>
        public Action5012() : base()
        {
            MenuId = ActionType.图像处理白平衡;
            OpenImage = "current";
            // Both colour entries start at white, stored as a packed ARGB integer from
            // Color.ToArgb, and Value and initialValue are set to the same number.
            ColorNumber colorNumberOriginal = new ColorNumber
            {
                key = "imageColor",
                name = PdnResources.GetString("Menu.ImageProcessing.adjust.Theoriginalcolor.text"),
                Value = Color.White.ToArgb(),
                initialValue = Color.White.ToArgb(),
            };
            ColorNumber colorNumberPicked = new ColorNumber
            {
                key = "phaseColor",
                name = PdnResources.GetString("Menu.ImageProcessing.adjust.Colorpicking.text"),
                Value = Color.White.ToArgb(),
                initialValue = Color.White.ToArgb(),
            };
            // Option "1" carries no extra arguments, while "2" and "3" each attach one colour
            // entry: the picked colour goes with option 2 and the original colour with option 3.
            ChoiseArray choicewb = new ChoiseArray("objectSelect", PdnResources.GetString("Menu.ImageProcessing.adjust.pattern.text"), new BooleanObject[]
            {
                new BooleanObject("1",PdnResources.GetString("Menu.automoshi.Text"),null),
                new BooleanObject("2",PdnResources.GetString("Menu.ImageProcessing.adjust.Colorpicking.text"),new Args[] { colorNumberPicked }),
                new BooleanObject("3",PdnResources.GetString("Menu.ImageProcessing.adjust.Theoriginalcolor.text"),new Args[] { colorNumberOriginal }),
            })
            {
                initialValue = 1,
                value = 1
            };
            lists.Add(choicewb);
        }
    }
}
