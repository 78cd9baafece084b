/*
 * Exercises the TessNet wrapper against the real engine with English data, comparing mean
 * confidences on two.png and inverted.png to check whether each setting changes the reading.
 */
using System;
using MyTools;
using Xunit;

public class TessNetTests
{
    /// <summary>
    /// xUnit creates a new class instance per test, so each test starts with a fresh engine.
    /// </summary>
    TessNet tess = new TessNet(null, "eng");

    int Read(string image)
    {
        Assert.True(tess.ProcessPages(image));
        return tess.MeanTextConf();
    }

    [Fact]
    public void UnknownLanguageThrows() => Assert.Throws<ArgumentException>(() => new TessNet(null, "xx"));

    [Fact]
    public void MeanTextConfMeasuresThePageRead()
    {
        // With no page processed yet, confidence is expected to be 0.
        Assert.Equal(0, tess.MeanTextConf());
        Assert.False(tess.ProcessPages("missing.png"));
        Assert.True(Read("two.png") > 80);
    }

    [Fact]
    public void SetVariableRefusesAnUnknownNameAndChangesTheReading()
    {
        Assert.False(tess.SetVariable("no_such_variable", "1"));
        int all = Read("two.png");
        // Allowing only digits is expected to lower confidence below the unrestricted read.
        Assert.True(tess.SetVariable("tessedit_char_whitelist", "0123456789"));
        Assert.True(Read("two.png") < all);
    }

    [Fact]
    public void SetPageSegModeReadsAnUndefinedValueAsAuto()
    {
        tess.SetPageSegMode(PageSegMode.PSM_AUTO);
        int auto = Read("two.png");
        tess.SetPageSegMode(PageSegMode.PSM_SINGLE_LINE);
        Assert.True(Read("two.png") < auto);
        // 99 is no defined member; the test expects it to read like PSM_AUTO.
        tess.SetPageSegMode((PageSegMode)99);
        Assert.Equal(auto, Read("two.png"));
    }

    [Fact]
    public void SetAccuracyVSpeedKeepsTheSettingOnAnUndefinedValue()
    {
        tess.SetAccuracyVSpeed(AccuracyVSpeed.AVS_MOST_ACCURATE);
        int accurate = Read("inverted.png");
        tess.SetAccuracyVSpeed(AccuracyVSpeed.AVS_FASTEST);
        int fastest = Read("inverted.png");
        Assert.True(fastest < accurate);
        // 5 is undefined; confidence must match the preceding fastest setting.
        tess.SetAccuracyVSpeed((AccuracyVSpeed)5);
        Assert.Equal(fastest, Read("inverted.png"));
    }
}
