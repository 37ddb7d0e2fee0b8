/*
 * Checks three small helpers in isolation: byte-order swapping in Converter, a CoolDown component
 * that counts down and drives an image's fill, and ShowSliderValue writing its label.
 */
using SimpleFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallTests : World
{
    [Fact]
    public void ConverterSwapsOnThisMachineBothWays()
    {
        // The swap expectations hold only on a little-endian machine, so the test asserts that
        // first.
        Assert.True(System.BitConverter.IsLittleEndian);
        Assert.Equal(0x78563412, Converter.GetBigEndian(0x12345678));
        Assert.Equal(-2, Converter.GetBigEndian(Converter.GetBigEndian(-2)));
        Assert.Equal(0x12345678, Converter.GetLittleEndian(0x12345678));
        Assert.Equal(0x3412, Converter.GetBigEndian((ushort)0x1234));
        Assert.Equal(0xF0DEBC9Au, Converter.GetBigEndian(0x9ABCDEF0u));
        Assert.Equal(0x0807060504030201L, Converter.GetBigEndian(0x0102030405060708L));
        // 1f is 3F800000 in IEEE form; after the swap, little-endian GetBytes yields those bytes
        // in big-endian order.
        Assert.Equal(new byte[] { 0x3F, 0x80, 0, 0 }, System.BitConverter.GetBytes(Converter.GetBigEndian(1f)));
        Assert.Equal(1.5, Converter.GetBigEndian(Converter.GetBigEndian(1.5)));
        Assert.Equal((ushort)7, Converter.GetLittleEndian((ushort)7));
        Assert.Equal(2.5, Converter.GetLittleEndian(2.5));
    }

    [Fact]
    public void CoolDownCountsDownAndFillsTheImage()
    {
        GameObject go = Make("Skill", null, typeof(Image), typeof(CoolDown));
        var cd = go.GetComponent<CoolDown>();
        cd.image = go.GetComponent<Image>();
        cd.MaxTime = 2f;
        go.SetActive(true);
        Host.Frame(0.1f);
        cd.CurTime = 2f;
        Host.Frame(0.5f);
        Assert.Equal(1.5f, cd.CurTime, 3);
        // After 0.5 s, 2 - 0.5 leaves 1.5, and the fill is 1.5 / 2 = 0.75.
        Assert.Equal(0.75f, cd.image.fillAmount, 3);
    }

    [Fact]
    public void ShowSliderValueWritesTheLabel()
    {
        GameObject go = Make("Value", null, typeof(ShowSliderValue));
        go.SetActive(true);
        go.GetComponent<ShowSliderValue>().UpdateLabel(0.5f);
        // The label carries a leading space before the value.
        Assert.Equal(" 0.5", go.GetComponent<Text>().text);
    }
}
