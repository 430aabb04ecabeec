/*
 * Drives the LED sign's play effects through the scene and checks the result by reading colours,
 * sprite names and label positions found by path under the sign canvas. Every test starts on the
 * LED screen opened by the constructor and uses Run commands to press buttons and let time pass.
 * The timed checks expect each "wait 0.5" to bring an effect to its next half-second state, and
 * the sliding and scrolling checks step PlayerLoop.Frame directly through Until. Scroll, shake and
 * slide checks compare exact positions, so any change to a step size or a wrap point shows up as a
 * failed equality.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : SceneTest
{
    /// <summary>
    /// Prefix of the sign canvas; the label and image lookups below put it in front of the child's
    /// path.
    /// </summary>
    const string Sign = "canvas_parents/Canvas_LED/";
    static readonly Color White = new Color(255f, 255f, 255f), Black = new Color(0f, 0f, 0f);

    /// <summary>
    /// xUnit builds a new instance for each test, so this command runs again before every test.
    /// </summary>
    public EffectTests() => Run("main main_btn_led");

    /// <summary>
    /// Returns the transform rather than the Text because the effect checks compare local
    /// positions.
    /// </summary>
    static Transform Label(string name) => Get<Text>(Sign + name).transform;

    static string Sprite(string path) => Get<Image>(path).sprite.name;

    // Runs frames until the condition holds; false after ten seconds.
    static bool Until(Func<bool> condition)
    {
        // The condition is checked before each frame, so at most 600 frames run. The final check
        // is returned, so a condition that first holds after the last frame still counts.
        for (int i = 0; i < 600 && !condition(); i++)
            PlayerLoop.Frame(Player.Dt);
        return condition();
    }

    [Fact]
    public void L11_ReverseSwapsTextAndBackgroundEveryHalfSecondUntilPressedAgain()
    {
        Run("Btn btn_reverse reverse");
        // The first press must swap the colours at once, without waiting for the first half-second
        // toggle.
        Assert.Equal((Black, new Color(1, 1, 1)), (Get<Text>(Sign + "Text").color, Get<Image>(Sign + "bg").color));
        Assert.Equal("effect_on_off1", Sprite("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_reverse/reverse"));
        Run("wait 0.5");
        Assert.Equal(Black, Get<Image>(Sign + "bg").color);
        Run("wait 0.5");
        Assert.Equal(Black, Get<Text>(Sign + "Text").color);
        // The full second after the second press lets any pending toggle pass, so the sign must be
        // settled back to white text on a black background with the off sprite.
        Run("Btn btn_reverse reverse", "wait 1");
        Assert.Equal((White, Black), (Get<Text>(Sign + "Text").color, Get<Image>(Sign + "bg").color));
        Assert.Equal("effect_on_off0", Sprite("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_reverse/reverse"));
    }

    [Fact]
    public void L12_FramePlaySwapsTheFrameColoursUntilPressedAgain()
    {
        Run("Btn btn_frame_color 3");
        // Both layer colours are read before play starts, so the next assertion can expect the
        // outer layer to take the inner colour and the inner layer the outer one.
        Color outer = Get<Image>(Sign + "frame1/frame_color10").color, inner = Get<Image>(Sign + "frame2/frame_color20").color;
        Run("Btn btn_frameplay frameplay");
        Assert.Equal((inner, outer), (Get<Image>(Sign + "frame1/frame_color11").color, Get<Image>(Sign + "frame2/frame_color21").color));
        Run("wait 0.5");
        Assert.Equal(outer, Get<Image>(Sign + "frame1/frame_color10").color);
        Run("Btn btn_frameplay frameplay", "wait 1");
        Assert.Equal(outer, Get<Image>(Sign + "frame1/frame_color10").color);
        Assert.Equal("effect_on_off0", Sprite("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_frame/frame"));
    }

    [Fact]
    public void L13_ScrollsMoveAndWrapAround()
    {
        Run("Btn btn_effect 1");
        Assert.Equal(-12f, Label("Text").localPosition.x);
        // A scroll wraps in a single frame, so the first frame with a positive x is the wrapped
        // position checked next.
        Assert.True(Until(() => Label("Text").localPosition.x > 0));
        Assert.Equal(1280f + 450f, Label("Text").localPosition.x);
        Run("Btn btn_effect 2");
        Assert.Equal(12f, Label("Text").localPosition.x);
        Assert.True(Until(() => Label("Text").localPosition.x < 0));
        // Effect 2 mirrors effect 1: it starts at +12 and wraps to the negative of the same
        // offset.
        Assert.Equal(-(1280f + 450f), Label("Text").localPosition.x);
    }

    [Theory]
    [InlineData(3, 50f, 0f)]
    [InlineData(4, 0f, 40f)]
    public void L13_ShakesFlipAtThePaceOfTheSpeed(int effect, float x, float y)
    {
        Run("Btn btn_effect " + effect, "wait 0.5");
        Vector3 first = Label("Text").localPosition;
        // The squared length is compared, so the test passes whichever side the shake starts on;
        // for effect 3 that is 2500, which means an offset of 50 along x.
        Assert.Equal(x * x + y * y, first.x * first.x + first.y * first.y);
        Run("wait 0.5");
        Assert.Equal(new Vector3(-first.x, -first.y, 0), Label("Text").localPosition);
        // After two speed steps the shake must flip back within 0.1 s, where the default speed
        // needed half a second.
        Run("Btn btn_speed true", "Btn btn_speed true", "wait 0.1");
        Assert.Equal(first, Label("Text").localPosition);
    }

    [Theory]
    [InlineData(5, 1, 0)]
    [InlineData(6, -1, 0)]
    [InlineData(7, 0, -1)]
    [InlineData(8, 0, 1)]
    public void L13_SlidesBringTheLinesInOneByOneWithASecondAtTheCentre(int effect, int dx, int dy)
    {
        // Two line additions give three lines, so the slide works on Text1 to Text3 and hides the
        // whole Text label.
        Run("led led_plus", "led led_plus", "Btn btn_effect " + effect);
        Assert.False(Label("Text").gameObject.activeSelf);
        Vector3 start = Label("Text3").localPosition;
        // dx and dy give the side the lines come in from. For effect 7 (dy -1), Text3 must start
        // below y -1440, more than twice the 720 height.
        Assert.True(start.x * dx > 2 * 1280 || start.y * dy > 2 * 720);
        foreach (string line in new[] { "Text1", "Text2", "Text3" })
        {
            // Each line in turn must reach the centre at z 1. The 0.9 s and 1.1 s checks bracket
            // its one second of rest there.
            Assert.True(Until(() => Label(line).localPosition == new Vector3(0, 0, 1)));
            Run("wait 0.9");
            Assert.Equal(new Vector3(0, 0, 1), Label(line).localPosition);
            Run("wait 0.2");
            Assert.NotEqual(new Vector3(0, 0, 1), Label(line).localPosition);
        }
    }

    [Fact]
    public void L13_AnotherEffectSwitchesAndTheSameAgainCentresTheWholeText()
    {
        Run("Btn btn_effect 0");
        Assert.Equal(0, LED.Instance.effect_num);
        Run("Btn btn_effect 7", "wait 0.3", "Btn btn_effect 1");
        // Switching in the middle of slide 7 must give its button (img6) the plain sprite back and
        // mark effect 1's button (img0) with sprite 8.
        Assert.Equal(("effect_spr6", "effect_spr8"), (Sprite("led/effect_img6"), Sprite("led/effect_img0")));
        Assert.True(Label("Text").gameObject.activeSelf);
        // Pressing the running effect a second time turns effects off: effect_num returns to 0,
        // and the whole Text label replaces the separate lines.
        Run("Btn btn_effect 5", "wait 0.5", "Btn btn_effect 5");
        Assert.Equal("effect_spr4", Sprite("led/effect_img4"));
        Assert.Equal(0, LED.Instance.effect_num);
        Assert.True(Label("Text").gameObject.activeSelf);
        Assert.False(Label("Text1").gameObject.activeSelf);
        Run("wait 0.5");
        Assert.Equal(new Vector3(0, 0, 0), Label("Text").localPosition);
    }

    [Fact]
    public void L14_SpeedStepsOneToFiveAndScrollsFaster()
    {
        for (int i = 0; i < 4; i++)
            Run("Btn btn_speed true");
        Assert.Equal("5", Get<Text>("led/movespeed_text").text);
        Run("Btn btn_effect 1");
        // At speed 5 the first scroll step is 20, against 4 at speed 1.
        Assert.Equal(-20f, Label("Text").localPosition.x);
        for (int i = 0; i < 6; i++)
            Run("Btn btn_speed false");
        Assert.Equal("1", Get<Text>("led/movespeed_text").text);
        Run("Btn btn_effect 2");
        Assert.Equal(4f, Label("Text").localPosition.x);
    }

    [Fact]
    public void L15_PlayIsFullScreenUntilCloseOrEscape()
    {
        Camera camera = Get<Camera>("Camera/LEDCamera");
        Run("Btn btn_ledbg");
        // The close button stays hidden outside play, even when the background is pressed.
        Assert.False(Active("led/led_x"));
        Run("Btn Play");
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);
        Assert.False(Get<AdmobMng>("AdmobMng").bannerView.IsShown);
        Run("Btn btn_ledbg");
        Assert.True(Active("led/led_x"));
        Run("Btn btn_led_x");
        // Closing play brings back the small preview viewport and shows the banner again.
        Assert.Equal(new Rect(0.57f, 0.44f, 0.4f, 0.4f), camera.rect);
        Assert.False(Active("led/led_x"));
        Assert.True(Get<AdmobMng>("AdmobMng").bannerView.IsShown);
        // Escape during play must end play as close does, but it leaves the LED screen in place
        // and does not return to main.
        Run("Btn Play", "Btn btn_ledbg", "key Escape");
        Assert.Equal(new Rect(0.57f, 0.44f, 0.4f, 0.4f), camera.rect);
        Assert.False(Active("led/led_x"));
        Assert.True(Active("led"));
        Assert.False(Active("main"));
        Assert.True(Get<AdmobMng>("AdmobMng").bannerView.IsShown);
    }
}
