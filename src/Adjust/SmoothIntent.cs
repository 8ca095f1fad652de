/*
 * Smoothing filters over OpenCvSharp Mats, each returning a new Mat and reading its settings by
 * key from an Args list. Most methods are thin calls to an OpenCV filter. Kernel sizes come from
 * OddNumber parameters, which keeps them odd. WaveletDenoising works on each channel separately: a
 * one-level Haar transform into four bands, shrinking of the three detail bands against a noise
 * estimate taken from the diagonal band, the inverse transform, and finally a crop back to the
 * source size before the channels are merged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenCvSharp;
using SmartCoalApplication.Core.Param;

namespace SmartCoalApplication.Adjust
{
    /// <summary>
    /// 图像平滑,每个方法返回新图像,原图不变
    /// </summary>
    public static class SmoothIntent
    {
        /// <summary>
        /// 高斯模糊:KernelSize × KernelSize,Sigma
        /// </summary>
        public static Mat SigemaFunction(Mat src, List<Args> lists)
        {
            // GaussianBlur requires odd kernel sides, which the OddNumber parameter ensures.
            int size = lists.Get<OddNumber>("KernelSize").value;
            Mat dst = new Mat();
            Cv2.GaussianBlur(src, dst, new Size(size, size), lists.Get<DecimalNumber>("Sigma").value);
            return dst;
        }

        /// <summary>
        /// 双向高斯模糊:横向 SigmaX,纵向 SigmaY,核尺寸由 sigma 得出
        /// </summary>
        public static Mat GaussianFiltering(Mat src, List<Args> lists)
        {
            Mat dst = new Mat();
            // A zero size makes OpenCV derive each kernel side from its sigma, so the horizontal
            // and vertical reach follow SigmaX and SigmaY separately.
            Cv2.GaussianBlur(src, dst, new Size(0, 0), lists.Get<DecimalNumber>("SigmaX").value,
                lists.Get<DecimalNumber>("SigmaY").value);
            return dst;
        }

        /// <summary>
        /// 低通滤波:KernelSizeX × KernelSizeY 均值滤波,重复 Count 次
        /// </summary>
        public static Mat LowPassFiltering(Mat src, List<Args> lists)
        {
            Size size = new Size(lists.Get<OddNumber>("KernelSizeX").value, lists.Get<OddNumber>("KernelSizeY").value);
            Mat dst = src.Clone();
            // Each pass blurs in place and widens the support: two 5×3 passes reach 9×5. A Count
            // of 0 returns an unchanged copy.
            for (int count = lists.Get<IntegerNumber>("Count").value; count > 0; count--)
                Cv2.Blur(dst, dst, size);
            return dst;
        }

        /// <summary>
        /// 中值模糊
        /// </summary>
        public static Mat MedianFiltering(Mat src, List<Args> lists)
        {
            Mat dst = new Mat();
            Cv2.MedianBlur(src, dst, lists.Get<OddNumber>("KernelSize").value);
            return dst;
        }

        /// <summary>
        /// 高斯滤波:sigma 由核尺寸得出
        /// </summary>
        public static Mat GaussianBlur(Mat src, List<Args> lists)
        {
            int size = lists.Get<OddNumber>("KernelSize").value;
            Mat dst = new Mat();
            // A sigma of 0 tells OpenCV to derive sigma from the kernel size.
            Cv2.GaussianBlur(src, dst, new Size(size, size), 0);
            return dst;
        }

        /// <summary>
        /// 双边滤波
        /// </summary>
        public static Mat BilateralFiltering(Mat src, List<Args> lists)
        {
            Mat dst = new Mat();
            Cv2.BilateralFilter(src, dst, lists.Get<OddNumber>("Diameter").value,
                lists.Get<IntegerNumber>("SigmaColor").value, lists.Get<IntegerNumber>("SigmaSpace").value);
            return dst;
        }

        /// <summary>
        /// 小波去噪:一级 Haar 变换,细节系数按局部方差收缩(噪声由对角细节的中值估计)
        /// </summary>
        public static Mat WaveletDenoising(Mat src, List<Args> lists)
        {
            int size = lists.Get<OddNumber>("KernelSize").value;
            Size window = new Size(size, size);
            Mat[] channels = Cv2.Split(src);
            foreach (Mat channel in channels)
            {
                using Mat plane = new Mat();
                // An odd dimension is padded by one replicated row or column so that 2×2 blocks
                // tile the plane; 63×65 becomes 64×66.
                Cv2.CopyMakeBorder(channel, plane, 0, src.Rows % 2, 0, src.Cols % 2, BorderTypes.Replicate);
                plane.ConvertTo(plane, MatType.CV_32F);
                plane.GetArray(out float[] pixels);
                int rows = plane.Rows / 2, cols = plane.Cols / 2, width = plane.Cols;
                // bands: 0 近似, 1 横向细节, 2 纵向细节, 3 对角细节
                float[][] bands = Enumerable.Range(0, 4).Select(_ => new float[rows * cols]).ToArray();
                for (int i = 0; i < rows * cols; i++)
                {
                    // Block i sits at block row i / cols and block column i % cols; top is the
                    // flat index of its top-left pixel. For example, with cols 32 and width 64, i
                    // = 33 gives 2·64 + 2 = 130.
                    int top = 2 * (i / cols) * width + 2 * (i % cols);
                    float a = pixels[top], b = pixels[top + 1], c = pixels[top + width], d = pixels[top + width + 1];
                    // Dividing by 2 makes the Haar transform orthonormal, so the same butterfly
                    // inverts it in the loop below and the noise variance is the same in every
                    // band.
                    bands[0][i] = (a + b + c + d) / 2;
                    bands[1][i] = (a - b + c - d) / 2;
                    bands[2][i] = (a + b - c - d) / 2;
                    bands[3][i] = (a - b - c + d) / 2;
                }
                // The median absolute diagonal coefficient divided by 0.6745 is the standard
                // robust estimate of Gaussian noise sigma; squaring it gives the variance.
                float[] magnitudes = bands[3].Select(Math.Abs).OrderBy(value => value).ToArray();
                double noise = Math.Pow(magnitudes[magnitudes.Length / 2] / 0.6745, 2);
                // A zero noise estimate skips shrinkage entirely, which avoids 0/0 in the gain
                // below. The approximation band is never shrunk, so the local mean is kept.
                for (int band = 1; band < 4 && noise > 0; band++)
                {
                    using Mat detail = Mat.FromPixelData(rows, cols, MatType.CV_32F, bands[band]);
                    using Mat energy = new Mat();
                    Cv2.Multiply(detail, detail, energy);
                    // The windowed mean of the squared coefficients estimates local
                    // signal-plus-noise energy.
                    Cv2.Blur(energy, energy, window);
                    energy.GetArray(out float[] meanSquares);
                    for (int i = 0; i < meanSquares.Length; i++)
                    {
                        double signal = Math.Max(0, meanSquares[i] - noise);
                        // The gain is signal/(signal + noise): coefficients whose local energy is
                        // at or below the noise level become 0, and those far above it stay close
                        // to unchanged.
                        bands[band][i] *= (float)(signal / (signal + noise));
                    }
                }
                for (int i = 0; i < rows * cols; i++)
                {
                    int top = 2 * (i / cols) * width + 2 * (i % cols);
                    float ll = bands[0][i], lh = bands[1][i], hl = bands[2][i], hh = bands[3][i];
                    pixels[top] = (ll + lh + hl + hh) / 2;
                    pixels[top + 1] = (ll - lh + hl - hh) / 2;
                    pixels[top + width] = (ll + lh - hl - hh) / 2;
                    pixels[top + width + 1] = (ll - lh - hl + hh) / 2;
                }
                plane.SetArray(pixels);
                // Cropping removes the padding, and the converted result is written back into the
                // split channel so Merge below rebuilds the image.
                plane[new Rect(0, 0, src.Cols, src.Rows)].ConvertTo(channel, channel.Type());
            }
            Mat dst = new Mat();
            Cv2.Merge(channels, dst);
            foreach (Mat channel in channels)
                channel.Dispose();
            return dst;
        }
    }
}
