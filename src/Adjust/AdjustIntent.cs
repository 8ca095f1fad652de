/*
 * Image adjustments on OpenCvSharp Mats: each method allocates and returns a new Mat and reads its
 * settings from an Args list by key through the Get extension. The key strings used here must
 * match the keys in the caller's list; Get returns null for a missing key, so a mismatch fails
 * when the value is read. Several methods convert to 32-bit float so intermediate values are not
 * cut to 0..255, then convert back to the source depth at the end. Colour settings are ARGB ints,
 * which ToScalar reorders into OpenCV's B, G, R channel order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenCvSharp;
using SmartCoalApplication.Core.Param;

namespace SmartCoalApplication.Adjust
{
    /// <summary>
    /// 图像调整,每个方法返回新图像,原图不变
    /// </summary>
    public static class AdjustIntent
    {
        /// <summary>
        /// 反色
        /// </summary>
        public static Mat ReverseColorFunction(Mat src)
        {
            Mat dst = new Mat();
            Cv2.BitwiseNot(src, dst);
            return dst;
        }

        /// <summary>
        /// 灰度化
        /// </summary>
        public static Mat Bgr2GrayFunction(Mat src)
        {
            // A single-channel image is already gray and is not valid input for BGR2GRAY, so a
            // copy is returned to keep the rule that every result is a new Mat.
            if (src.Channels() == 1)
                return src.Clone();
            Mat dst = new Mat();
            Cv2.CvtColor(src, dst, ColorConversionCodes.BGR2GRAY);
            return dst;
        }

        /// <summary>
        /// 白平衡:1 自动(灰度世界),2 取色(该色变灰),3 原色(该色变白)
        /// </summary>
        public static Mat WhiteBalanceFunction(Mat src, List<Args> lists)
        {
            int mode = lists.Get<ChoiseArray>("objectSelect").value;
            // Modes 2 and 3 take a picked colour as the reference; any other mode uses the
            // per-channel mean of the whole image.
            Scalar reference = mode == 2 ? ToScalar(lists.Get<ColorNumber>("phaseColor").Value)
                : mode == 3 ? ToScalar(lists.Get<ColorNumber>("imageColor").Value)
                : Cv2.Mean(src);
            // Mode 3 scales the reference to 255 so it turns white; other modes scale it to its
            // own channel average so it turns gray. For example, a mean of (100,150,200) gives a
            // target of 150 and gains of 1.5, 1 and 0.75. Math.Max(…,1) keeps a zero channel from
            // dividing by zero.
            double target = mode == 3 ? 255 : (reference.Val0 + reference.Val1 + reference.Val2) / 3;
            Mat dst = new Mat();
            Cv2.Multiply(src, new Scalar(target / Math.Max(reference.Val0, 1), target / Math.Max(reference.Val1, 1),
                target / Math.Max(reference.Val2, 1)), dst);
            return dst;
        }

        /// <summary>
        /// 色彩平衡:红、绿、蓝各加一个偏移
        /// </summary>
        public static Mat ColorBalanceFunction(Mat src, List<Args> lists)
        {
            Mat dst = new Mat();
            // Scalar order is blue, green, red. On 8-bit images Add saturates, so 220 + 50 red
            // gives 255 and 50 − 100 blue gives 0.
            Cv2.Add(src, new Scalar(lists.Get<IntegerNumber>("Blue").value, lists.Get<IntegerNumber>("Green").value,
                lists.Get<IntegerNumber>("Red").value), dst);
            return dst;
        }

        /// <summary>
        /// 阴影校正:除以强模糊得到的背景,再乘以背景均值
        /// </summary>
        public static Mat ShadingCorrection(Mat src)
        {
            using Mat image = new Mat();
            using Mat background = new Mat();
            // Float is needed so the division below gives fractional gains instead of truncated
            // 8-bit quotients.
            src.ConvertTo(image, MatType.CV_32F);
            // Sigma is an eighth of the longer side (64×64 gives 8), so only slow changes in
            // illumination survive as the background.
            Cv2.GaussianBlur(image, background, new OpenCvSharp.Size(0, 0), Math.Max(src.Width, src.Height) / 8.0);
            // Setting a floor of 1 keeps black background areas from dividing by zero.
            Cv2.Max(background, 1, background);
            Scalar mean = Cv2.Mean(background);
            Cv2.Divide(image, background, image);
            Mat dst = new Mat();
            // Multiplying by the background mean restores the overall brightness after the
            // division, and the result is written at the source depth.
            Cv2.Multiply(image, mean, dst, 1, src.Depth());
            return dst;
        }

        /// <summary>
        /// 色相/饱和度/明度,100 为不变
        /// </summary>
        public static Mat BshTransferFunction(Mat src, List<Args> lists)
        {
            using Mat hsv = new Mat();
            // Scaling to 0..1 float makes OpenCV's float HSV use hue in degrees 0..360 and
            // saturation and value in 0..1.
            src.ConvertTo(hsv, MatType.CV_32F, 1 / 255.0);
            Cv2.CvtColor(hsv, hsv, ColorConversionCodes.BGR2HSV);
            Mat[] planes = Cv2.Split(hsv);
            // A Hue setting of 100 is neutral and each step is 1.8°, so 0..200 spans −180°..+180°;
            // adding 360 and taking % 360 keeps the shift in [0,360). For example, Hue 200 gives a
            // 180° shift: blue at 240° becomes 420°, and the masked subtract below brings it back
            // to 60°, which is yellow.
            Cv2.Add(planes[0], new Scalar(((lists.Get<IntegerNumber>("Hue").value - 100) * 1.8 + 360) % 360), planes[0]);
            using (Mat wrapped = planes[0].GreaterThanOrEqual(360))
                Cv2.Subtract(planes[0], new Scalar(360), planes[0], wrapped);
            Cv2.Merge(planes, hsv);
            foreach (Mat plane in planes)
                plane.Dispose();
            Cv2.Multiply(hsv, new Scalar(1, lists.Get<IntegerNumber>("Saturation").value / 100.0,
                lists.Get<IntegerNumber>("Brightness").value / 100.0), hsv);
            // This caps saturation and value at 1 after scaling; hue is already below 360 after
            // the wrap.
            Cv2.Min(hsv, new Scalar(360, 1, 1), hsv);
            Cv2.CvtColor(hsv, hsv, ColorConversionCodes.HSV2BGR);
            Mat dst = new Mat();
            // Scaling by 255 undoes the 1/255 from the first conversion, and the result is rounded
            // and saturated into the source type.
            hsv.ConvertTo(dst, src.Type(), 255);
            return dst;
        }

        /// <summary>
        /// 亮度/对比度/伽马值
        /// </summary>
        public static Mat BCGTransferFunction(Mat src, List<Args> lists)
        {
            int brightness = lists.Get<IntegerNumber>("Brightness").value;
            double contrast = lists.Get<DecimalNumber>("Contrast").value;
            double gamma = lists.Get<DecimalNumber>("Gamma").value;
            // A 256-entry table turns the per-pixel work into one LUT call, so the input must be
            // 8-bit. Level 200 with brightness 20, contrast 2 and gamma 2 gives 72·2+148 = 292,
            // which clamps to 255 and stays 255 after gamma.
            byte[] table = new byte[256];
            for (int level = 0; level < 256; level++)
            {
                double adjusted = Math.Clamp((level - 128) * contrast + 128 + brightness, 0, 255);
                table[level] = (byte)Math.Round(255 * Math.Pow(adjusted / 255, gamma));
            }
            Mat dst = new Mat();
            Cv2.LUT(src, table, dst);
            return dst;
        }

        /// <summary>
        /// 旋转:绕中心逆时针旋转,尺寸不变,空出部分填背景色
        /// </summary>
        public static Mat MatRotate(Mat src, List<Args> lists)
        {
            // Taking (n − 1)/2 puts the centre on a pixel centre: a 21-pixel side gives 10, so a
            // 180° turn maps (0,0) exactly onto (20,20).
            Point2f centre = new Point2f((src.Cols - 1) / 2f, (src.Rows - 1) / 2f);
            using Mat rotation = Cv2.GetRotationMatrix2D(centre, lists.Get<DecimalNumber>("Rotate").value, 1);
            Mat dst = new Mat();
            // Destination pixels whose source falls outside the image take the phaseColor colour
            // through the constant border.
            Cv2.WarpAffine(src, dst, rotation, src.Size(), InterpolationFlags.Linear, BorderTypes.Constant,
                ToScalar(lists.Get<ColorNumber>("phaseColor").Value));
            return dst;
        }

        /// <summary>
        /// 人像磨皮:双边滤波,Size 为窗口,Threshold 为颜色差
        /// </summary>
        public static Mat PortrayFunction(Mat src, List<Args> lists)
        {
            // Size serves as the filter diameter and, halved, as the spatial sigma; Threshold is
            // the colour sigma.
            int size = lists.Get<OddNumber>("Size").value;
            Mat dst = new Mat();
            Cv2.BilateralFilter(src, dst, size, lists.Get<IntegerNumber>("Threshold").value, size / 2.0);
            return dst;
        }

        /// <summary>
        /// 轮廓增强:加上 Strength 倍的(原图 − 3×3 均值)
        /// </summary>
        public static Mat EnhanceContourFunction(Mat src, List<Args> lists)
        {
            int strength = lists.Get<IntegerNumber>("Strength").value;
            using Mat kernel = new Mat(3, 3, MatType.CV_32F, new Scalar(-strength / 9.0));
            kernel.Set(1, 1, 1 + strength - strength / 9f);
            Mat dst = new Mat();
            // A depth of −1 keeps the source depth, so overshoot saturates. On a 100|150 step with
            // strength 4, the last dark pixel has a mean of 116.7 and becomes 100 + 4·(−16.7) ≈
            // 33.
            Cv2.Filter2D(src, dst, -1, kernel);
            return dst;
        }

        /// <summary>
        /// 锐化蒙版:差值超过阈值处加上 Amount% 的(原图 − 高斯模糊)
        /// </summary>
        public static Mat BlurMaskFunction(Mat src, List<Args> lists)
        {
            double radius = lists.Get<DecimalNumber>("Radius").value;
            double amount = lists.Get<DecimalNumber>("Amount").value / 100;
            Mat dst = src.Clone();
            // A radius of zero or less means no blur, so the unchanged copy is returned.
            if (radius <= 0)
                return dst;
            using Mat image = new Mat();
            using Mat blurred = new Mat();
            using Mat sharpened = new Mat();
            using Mat difference = new Mat();
            src.ConvertTo(image, MatType.CV_32F);
            Cv2.GaussianBlur(image, blurred, new OpenCvSharp.Size(0, 0), radius);
            // The sharpened image is image + amount·(image − blurred), saturated to the source
            // depth.
            Cv2.AddWeighted(image, 1 + amount, blurred, -amount, 0, sharpened, src.Depth());
            Cv2.Absdiff(image, blurred, difference);
            using Mat mask = difference.GreaterThan(lists.Get<IntegerNumber>("Threshold").value);
            sharpened.CopyTo(dst, mask);
            return dst;
        }

        /// <summary>
        /// ARGB 颜色转为 BGR 标量
        /// </summary>
        private static Scalar ToScalar(int argb)
        {
            // Alpha is dropped, and the components are reordered to B, G, R to match OpenCV's
            // channel order.
            Color color = Color.FromArgb(argb);
            return new Scalar(color.B, color.G, color.R);
        }
    }
}
