/*
 * Smoothing tests feed a single white pixel on black (an impulse) through the actions, so the
 * bounding box of the non-zero output shows each filter's footprint and repeat count. Two further
 * tests check that noise drops while edges or clean content survive, reusing helpers from the
 * adjustment tests.
 */
using OpenCvSharp;
using SmartCoalApplication.Core.Param;
using SmartCoalApplication.Data.Action;
using Xunit;

public class SmoothIntentTests
{
    /// <summary>A black square with one white pixel at (size / 2, size / 2).</summary>
    private static Mat Dot(int size)
    {
        Mat image = new Mat(size, size, MatType.CV_8UC1, Scalar.All(0));
        // The dot sits at size/2, which is 7 for size 15.
        image.Set<byte>(size / 2, size / 2, 255);
        return image;
    }

    [Fact]
    public void GaussianBlurSpreadsADotOverExactlyTheKernel()
    {
        Action5030 action = new Action5030();
        action.Lists.Get<OddNumber>("KernelSize").value = 5;
        action.Lists.Get<DecimalNumber>("Sigma").value = 2;
        // A 5×5 kernel centred on 7 covers 5..9 on both axes.
        Assert.Equal(new Rect(5, 5, 5, 5), Cv2.BoundingRect(action.PerformProcess(Dot(15))));
    }

    [Fact]
    public void GaussianFilteringBlursAlongXButNotY()
    {
        Action5031 action = new Action5031();
        action.Lists.Get<DecimalNumber>("SigmaX").value = 5;
        action.Lists.Get<DecimalNumber>("SigmaY").value = 0.1;
        Rect spread = Cv2.BoundingRect(action.PerformProcess(Dot(41)));
        // A sigma of 0.1 gives a one-row kernel, so no vertical spread appears.
        Assert.Equal(1, spread.Height);
        Assert.True(spread.Width > 15, "width " + spread.Width);
    }

    [Fact]
    public void LowPassCoversXByYAndRepeats()
    {
        Action5032 action = new Action5032();
        action.Lists.Get<OddNumber>("KernelSizeX").value = 5;
        action.Lists.Get<OddNumber>("KernelSizeY").value = 3;
        // A 5×3 box around (10,10) covers x 8..12 and y 9..11; a second pass doubles the reach to
        // 9×5.
        Assert.Equal(new Rect(8, 9, 5, 3), Cv2.BoundingRect(action.PerformProcess(Dot(21))));
        action.Lists.Get<IntegerNumber>("Count").value = 2;
        Assert.Equal(new Rect(6, 8, 9, 5), Cv2.BoundingRect(action.PerformProcess(Dot(21))));
    }

    [Fact]
    public void MedianRemovesALoneWhitePixel()
    {
        // A lone white pixel is the minority in any median window, so the output is all black.
        Assert.Equal(0, Cv2.CountNonZero(new Action5033().PerformProcess(Dot(9))));
    }

    [Fact]
    public void GaussianFilterWithSigmaFromTheSizeSpreadsOverTheKernel()
    {
        // Footprint (6,6,3,3) corresponds to a 3×3 kernel around the dot at (7,7).
        Assert.Equal(new Rect(6, 6, 3, 3), Cv2.BoundingRect(new Action5034().PerformProcess(Dot(15))));
    }

    [Fact]
    public void BilateralSmoothsNoiseAndKeepsTheStep()
    {
        Action5035 action = new Action5035();
        action.Lists.Get<OddNumber>("Diameter").value = 9;
        action.Lists.Get<IntegerNumber>("SigmaColor").value = 30;
        action.Lists.Get<IntegerNumber>("SigmaSpace").value = 5;
        AdjustIntentTests.AssertNoiseDropsAndStepStays(action.PerformProcess(AdjustIntentTests.NoisyStep()));
    }

    [Fact]
    public void WaveletDenoisingRemovesNoiseAndKeepsACleanImage()
    {
        Action5036 action = new Action5036();
        action.Lists.Get<OddNumber>("KernelSize").value = 5;
        using Mat noisy = new Mat(64, 64, MatType.CV_8UC3);
        // Seed 7 makes the Gaussian noise (mean 128, sigma 10) repeatable.
        new RNG(7).Fill(noisy, DistributionType.Normal, Scalar.All(128), Scalar.All(10));
        Cv2.MeanStdDev(action.PerformProcess(noisy), out Scalar mean, out Scalar spread);
        Assert.InRange(mean.Val1, 127, 129);
        Assert.True(spread.Val1 < 6, "spread " + spread.Val1); // one level: the approximation band keeps a quarter of the noise

        using Mat clean = AdjustIntentTests.Ramp(63, 65, 40);
        clean[new Rect(10, 20, 17, 25)].SetTo(new Scalar(250, 10, 100));
        using Mat restored = action.PerformProcess(clean);
        Assert.Equal(clean.Size(), restored.Size());
        // On a linear ramp a − b − c + d is 0, so the median diagonal magnitude is 0 and no
        // shrinkage happens; only float rounding remains.
        Assert.True(Cv2.Norm(clean, restored, NormTypes.INF) <= 2);
    }
}
