/*
 * xUnit tests that build small synthetic 8-bit BGR images, run the numbered adjustment actions and
 * check pixel values traced through each formula. Step, NoisyStep and Ramp provide an edge, a
 * noisy edge and a gradient; NoisyStep, Ramp and AssertNoiseDropsAndStepStays are internal so the
 * smoothing tests can share them. An action object keeps its parameter values between calls, so
 * later asserts in a test depend on the settings made earlier in it.
 */
using System.Drawing;
using OpenCvSharp;
using SmartCoalApplication.Core.Param;
using SmartCoalApplication.Data.Action;
using Xunit;

public class AdjustIntentTests
{
    internal static Mat Filled(int rows, int cols, Scalar colour) => new Mat(rows, cols, MatType.CV_8UC3, colour);

    private static Vec3b Pixel(Mat image, int row, int col) => image.At<Vec3b>(row, col);

    /// <summary>Gray left in the left half, gray right in the right half.</summary>
    private static Mat Step(int rows, int cols, int left, int right)
    {
        Mat image = Filled(rows, cols, Scalar.All(left));
        // The ROI shares memory with image, so SetTo paints the right half in place starting at
        // column cols/2.
        using (Mat half = image[new Rect(cols / 2, 0, cols / 2, rows)])
            half.SetTo(Scalar.All(right));
        return image;
    }

    /// <summary>Left half 20, right half 220, each with a ±4 checkerboard of noise.</summary>
    internal static Mat NoisyStep()
    {
        Mat image = Step(32, 32, 20, 220);
        for (int row = 0; row < 32; row++)
            for (int col = 0; col < 32; col++)
            {
                Vec3b value = Pixel(image, row, col);
                // The checkerboard gives ±4 (20 becomes 24 or 16, 220 becomes 224 or 216), which
                // stays within a byte.
                byte noisy = (byte)(value.Item0 + ((row + col) % 2 == 0 ? 4 : -4));
                image.Set(row, col, new Vec3b(noisy, noisy, noisy));
            }
        return image;
    }

    /// <summary>Columns of gray rising by 2 a column from start.</summary>
    internal static Mat Ramp(int rows, int cols, int start)
    {
        Mat image = new Mat(rows, cols, MatType.CV_8UC3);
        for (int col = 0; col < cols; col++)
            using (Mat column = image.ColRange(col, col + 1))
                column.SetTo(Scalar.All(start + 2 * col));
        return image;
    }

    internal static void AssertNoiseDropsAndStepStays(Mat result)
    {
        // The region covers columns 2..11 and rows 2..29, inside the left half and away from the
        // step and the borders; a standard deviation below 2 means most of the ±4 noise is gone.
        Cv2.MeanStdDev(result[new Rect(2, 2, 10, 28)], out _, out Scalar spread);
        Assert.True(spread.Val0 < 2, "noise left: " + spread.Val0);
        // Columns 15 and 16 lie on either side of the step, so each must stay near its own level.
        Assert.InRange(Pixel(result, 16, 15).Item0, 10, 30);
        Assert.InRange(Pixel(result, 16, 16).Item0, 210, 230);
    }

    [Fact]
    public void ReverseColorInvertsEachChannelAndKeepsTheSource()
    {
        using Mat src = Filled(2, 2, new Scalar(10, 20, 30));
        using Mat result = new Action5010().PerformProcess(src);
        Assert.Equal(new Vec3b(245, 235, 225), Pixel(result, 1, 1));
        Assert.Equal(new Vec3b(10, 20, 30), Pixel(src, 1, 1));
    }

    [Fact]
    public void GrayOfPureRedIs76()
    {
        using Mat result = new Action5011().PerformProcess(Filled(2, 2, new Scalar(0, 0, 255)));
        Assert.Equal(1, result.Channels());
        // BGR2GRAY weights red by 0.299, and 0.299·255 = 76.2 rounds to 76.
        Assert.Equal(76, result.At<byte>(0, 0));
    }

    [Fact]
    public void WhiteBalanceModes()
    {
        Action5012 action = new Action5012();
        ChoiseArray mode = action.Lists.Get<ChoiseArray>("objectSelect");
        using Mat tinted = Filled(2, 2, new Scalar(100, 150, 200));
        tinted.Set(0, 0, new Vec3b(25, 40, 50));
        // This assert expects the mean branch: the mean (100,150,200) gives target 150 and gains
        // 1.5, 1 and 0.75, so the pixel becomes 150 gray.
        Assert.Equal(new Vec3b(150, 150, 150), Pixel(action.PerformProcess(Filled(2, 2, new Scalar(100, 150, 200))), 0, 0));

        mode.value = 2;
        using (Mat result = action.PerformProcess(tinted))
            Assert.Equal(Pixel(tinted, 1, 1), Pixel(result, 1, 1));
        // FromArgb(200,150,100) is R200 G150 B100, which is BGR (100,150,200), the colour of pixel
        // (1,1), so that pixel becomes 150 gray.
        action.Lists.Get<ColorNumber>("phaseColor").Value = Color.FromArgb(200, 150, 100).ToArgb();
        Assert.Equal(new Vec3b(150, 150, 150), Pixel(action.PerformProcess(tinted), 1, 1));

        mode.value = 3;
        // The reference BGR is (25,40,50), so pixel (0,0) scales exactly to 255 and the brighter
        // pixels saturate to 255.
        action.Lists.Get<ColorNumber>("imageColor").Value = Color.FromArgb(50, 40, 25).ToArgb();
        using Mat white = action.PerformProcess(tinted);
        Assert.Equal(new Vec3b(255, 255, 255), Pixel(white, 0, 0));
        Assert.Equal(new Vec3b(255, 255, 255), Pixel(white, 1, 1));
        // The reference BGR is (125,200,250), so the gains are 2.04, 1.275 and 1.02, and
        // (25,40,50) becomes (51,51,51).
        action.Lists.Get<ColorNumber>("imageColor").Value = Color.FromArgb(250, 200, 125).ToArgb();
        Assert.Equal(new Vec3b(51, 51, 51), Pixel(action.PerformProcess(tinted), 0, 0));
    }

    [Fact]
    public void ColorBalanceRedChangesOnlyTheRedChannel()
    {
        Action5013 action = new Action5013();
        action.Lists.Get<IntegerNumber>("Red").value = 50;
        Assert.Equal(new Vec3b(100, 100, 150), Pixel(action.PerformProcess(Filled(2, 2, new Scalar(100, 100, 100))), 0, 0));
        // Red is still 50 from before: 220 + 50 saturates at 255 and 50 − 100 at 0.
        action.Lists.Get<IntegerNumber>("Blue").value = -100;
        Assert.Equal(new Vec3b(0, 200, 255), Pixel(action.PerformProcess(Filled(2, 2, new Scalar(50, 200, 220))), 0, 0));
    }

    [Fact]
    public void ShadingCorrectionFlattensARampAndKeepsADarkSpot()
    {
        using Mat src = Ramp(64, 64, 80);
        // An 8×8 dark patch of value 60 covers rows and columns 28..35.
        src[new Rect(28, 28, 8, 8)].SetTo(Scalar.All(60));
        using Mat result = new Action5014().PerformProcess(src);
        using Mat row = result.Row(5);
        // The row spans 80..206 before correction. Reshape(1) lets MinMaxLoc scan all channels as
        // one plane.
        Cv2.MinMaxLoc(row.Reshape(1), out double low, out double high);
        Assert.True(high - low < 30, $"row 5 still spans {low}..{high}");
        // The patch must stay at least 50 darker than the ramp beside it in the same row.
        Assert.True(Pixel(result, 32, 32).Item0 < Pixel(result, 32, 20).Item0 - 50);
    }

    [Fact]
    public void HueTurnsAndZeroSaturationGivesGray()
    {
        Action5015 action = new Action5015();
        action.Lists.Get<IntegerNumber>("Hue").value = 200; // blue, 240°, turns past 360° to yellow, 60°
        Assert.Equal(new Vec3b(0, 255, 255), Pixel(action.PerformProcess(Filled(2, 2, new Scalar(255, 0, 0))), 0, 0));
        action.Lists.Get<IntegerNumber>("Saturation").value = 0;
        // Hue is still 200 here, but zero saturation gives gray at the value of the largest
        // channel, 200.
        Assert.Equal(new Vec3b(200, 200, 200), Pixel(action.PerformProcess(Filled(2, 2, new Scalar(30, 90, 200))), 0, 0));
    }

    [Fact]
    public void BrightnessContrastGammaFollowTheFormula()
    {
        Action5016 action = new Action5016();
        using Mat src = Filled(1, 3, new Scalar(100, 100, 100));
        src.Set(0, 1, new Vec3b(200, 200, 200));
        src.Set(0, 2, new Vec3b(7, 7, 7));
        using (Mat same = action.PerformProcess(src))
            Assert.Equal(0, Cv2.Norm(src, same, NormTypes.INF));
        action.Lists.Get<IntegerNumber>("Brightness").value = 20;
        action.Lists.Get<DecimalNumber>("Contrast").value = 2;
        action.Lists.Get<DecimalNumber>("Gamma").value = 2;
        using Mat result = action.PerformProcess(src);
        Assert.Equal(33, Pixel(result, 0, 0).Item0); // (100 - 128) * 2 + 128 + 20 = 92; 255 * (92 / 255)^2 = 33.2
        // (200 − 128)·2 + 148 = 292 clamps to 255, and gamma keeps 255 unchanged.
        Assert.Equal(255, Pixel(result, 0, 1).Item0);
        // (7 − 128)·2 + 148 = −94 clamps to 0.
        Assert.Equal(0, Pixel(result, 0, 2).Item0);
    }

    [Fact]
    public void RotateFillsTheCornersAndTurnsAboutTheCentre()
    {
        Action5017 action = new Action5017();
        using Mat src = Filled(21, 21, new Scalar(10, 20, 30));
        src.Set(0, 0, new Vec3b(255, 255, 255));
        action.Lists.Get<DecimalNumber>("Rotate").value = 45;
        // Turned 45° about (10,10), the corner's source lies 14.1 pixels from the centre along an
        // axis, outside the 21×21 image, so the pixel takes the border colour.
        Assert.Equal(new Vec3b(225, 225, 225), Pixel(action.PerformProcess(src), 0, 20));
        action.Lists.Get<DecimalNumber>("Rotate").value = 180;
        using Mat turned = action.PerformProcess(src);
        Assert.Equal(new Vec3b(255, 255, 255), Pixel(turned, 20, 20));
        Assert.Equal(new Vec3b(10, 20, 30), Pixel(turned, 0, 0));
    }

    [Fact]
    public void PortraySmoothsNoiseAndKeepsTheStep()
    {
        Action5020 action = new Action5020();
        // A colour sigma of 30 smooths the ±4 noise while keeping the 200-high step.
        action.Lists.Get<IntegerNumber>("Threshold").value = 30;
        AssertNoiseDropsAndStepStays(action.PerformProcess(NoisyStep()));
    }

    [Fact]
    public void EnhanceContourBrightensTheBrightSideOfAnEdge()
    {
        Action5021 action = new Action5021();
        action.Lists.Get<IntegerNumber>("Strength").value = 4;
        using Mat src = Step(8, 8, 100, 150);
        using Mat result = action.PerformProcess(src);
        // Column 4 is the first bright pixel, with neighbours at columns 3..5, so the mean is
        // (3·100 + 6·150)/9 = 133.3.
        Assert.Equal(217, Pixel(result, 4, 4).Item0); // 150 + 4 * (150 - 133.3)
        Assert.Equal(33, Pixel(result, 4, 3).Item0);
        // Column 7's neighbourhood is all 150, so the kernel leaves it unchanged.
        Assert.Equal(150, Pixel(result, 4, 7).Item0);
        Assert.Equal(100, Pixel(result, 4, 0).Item0);
    }

    [Fact]
    public void UnsharpMaskOvershootsAtAnEdgeOnlyAboveTheThreshold()
    {
        Action5022 action = new Action5022();
        using Mat src = Step(8, 16, 100, 150);
        using (Mat same = action.PerformProcess(src))
            Assert.Equal(0, Cv2.Norm(src, same, NormTypes.INF));
        action.Lists.Get<DecimalNumber>("Radius").value = 2;
        action.Lists.Get<DecimalNumber>("Amount").value = 100;
        using (Mat result = action.PerformProcess(src))
        {
            // With amount 1 the result is 2·image − blurred, which overshoots above 150 on the
            // bright side and below 100 on the dark side.
            Assert.True(Pixel(result, 4, 8).Item0 > 160);
            Assert.True(Pixel(result, 4, 7).Item0 < 90);
        }
        // The blur stays between 100 and 150, so every difference is under 50; the mask is empty
        // and the copy is unchanged.
        action.Lists.Get<IntegerNumber>("Threshold").value = 50;
        using (Mat same = action.PerformProcess(src))
            Assert.Equal(0, Cv2.Norm(src, same, NormTypes.INF));
    }
}
