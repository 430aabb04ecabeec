/*
 * Checks the lightstick screen, where shape and colour choose which one of nineteen stick objects
 * is active and which sprites it shows. Speed sets the animators, blink toggles a background, and
 * play changes the camera. Each test opens the screen in its constructor, presses buttons through
 * Run, and reads activeSelf, sprite names, animator speeds and camera values by path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LightstickTests : SceneTest
{
    const string Sticks = "lightstick/LightStick_Screen/stick_group/stick";

    public LightstickTests() => Run("main main_btn_lightstick");

    /// <summary>
    /// Collects the indexes of the sticks, from 0 to 18, whose own active flag is set, so the
    /// assertions can require exactly one.
    /// </summary>
    static int[] ActiveSticks() => Enumerable.Range(0, 19).Where(i => Player.Find(Sticks + i).activeSelf).ToArray();

    /// <summary>
    /// The ?. gives null instead of throwing when a renderer has no sprite.
    /// </summary>
    static string Sprite(string path) => Get<SpriteRenderer>(path).sprite?.name;

    [Fact]
    public void G1_ShapeShowsExactlyItsStickInTheCurrentColour()
    {
        Run("lightstick btn_lightstick_color 4", "lightstick btn_lightstick_shape 1");
        // With colour 4, shape n shows stick n-1, and the sprites carry the colour index 3.
        Assert.Equal(new[] { 0 }, ActiveSticks());
        Run("lightstick btn_lightstick_shape 3");
        Assert.Equal(new[] { 2 }, ActiveSticks());
        Assert.Equal(("head3_spr3", "tail1_spr3"), (Sprite(Sticks + "2/stick3"), Sprite(Sticks + "2/tail")));
        Assert.Equal(("shape_spr0", "shape_spr12"), (Get<Image>("lightstick/shape_img0").sprite.name, Get<Image>("lightstick/shape_img2").sprite.name));
        Run("lightstick btn_lightstick_shape 9");
        Assert.Equal(new[] { 8 }, ActiveSticks());
        Assert.Equal("stick9_spr3", Sprite(Sticks + "8"));
        // Shape 10 pressed twice must leave stick18 as the only active stick.
        Run("lightstick btn_lightstick_shape 10", "lightstick btn_lightstick_shape 10");
        Assert.Equal(new[] { 18 }, ActiveSticks());
        // A selected shape button's sprite index is its image index plus 10, as with img2 (12) and
        // img9 (19).
        Assert.Equal(("shape_spr8", "shape_spr19"), (Get<Image>("lightstick/shape_img8").sprite.name, Get<Image>("lightstick/shape_img9").sprite.name));
    }

    [Fact]
    public void G2_ColourRecoloursAndEightSwapsToItsOwnObject()
    {
        Run("lightstick btn_lightstick_color 2", "lightstick btn_lightstick_color 5");
        Assert.Equal("stick1_spr4", Sprite(Sticks + "0"));
        // A selected colour button's sprite index is its image index plus 8 (img4 gives 12).
        Assert.Equal(("color_spr1", "color_spr12"), (Get<Image>("lightstick/color_img1").sprite.name, Get<Image>("lightstick/color_img4").sprite.name));
        Run("lightstick btn_lightstick_shape 7", "lightstick btn_lightstick_color 8");
        // Colour 8 uses its own objects: shape 7 shows stick15, shape 4 stick12 and shape 8
        // stick16. Another colour brings shape 7 back to stick6.
        Assert.Equal(new[] { 15 }, ActiveSticks());
        Run("lightstick btn_lightstick_color 3");
        Assert.Equal(new[] { 6 }, ActiveSticks());
        Assert.Equal(("head7_spr2", "tail2_spr2"), (Sprite(Sticks + "6/stick7"), Sprite(Sticks + "6/tail")));
        Run("lightstick btn_lightstick_shape 10", "lightstick btn_lightstick_color 8", "lightstick btn_lightstick_shape 8");
        Assert.Equal(new[] { 16 }, ActiveSticks());
    }

    [Fact]
    public void G3_SpeedStepsZeroToThreeAndDrivesTheActiveAnimatorAtHalf()
    {
        Run("lightstick btn_lightstick_right", "lightstick btn_lightstick_right");
        Assert.Equal("3", Get<Text>("lightstick/speed_text").text);
        // Two right presses show "3", and the active animator runs at half that, 1.5.
        Assert.Equal(1.5f, Get<Animator>(Sticks + "0").speed);
        Run("lightstick btn_lightstick_shape 4", "lightstick btn_lightstick_color 8");
        // With colour 8 the stick's child head and tail animators both get the speed.
        Assert.Equal((1.5f, 1.5f), (Get<Animator>(Sticks + "12/stick4").speed, Get<Animator>(Sticks + "12/tail").speed));
        for (int i = 0; i < 4; i++)
            Run("lightstick btn_lightstick_left");
        Assert.Equal("0", Get<Text>("lightstick/speed_text").text);
        Assert.Equal(0f, Get<Animator>(Sticks + "12/stick4").speed);
        Run("lightstick btn_lightstick_right", "lightstick btn_lightstick_shape 10");
        // Speed 1 after a shape change gives the newly active stick an animator speed of 0.5.
        Assert.Equal(0.5f, Get<Animator>(Sticks + "18").speed);
    }

    [Fact]
    public void G4_BlinkTogglesTheBackgroundEveryHalfSecondUntilPressedAgain()
    {
        Run("lightstick btn_lightstick_blink");
        bool first = Active("lightstick/blink_bg");
        Run("wait 0.5");
        Assert.NotEqual(first, Active("lightstick/blink_bg"));
        Run("wait 0.5");
        Assert.Equal(first, Active("lightstick/blink_bg"));
        Assert.Equal("blink_spr1", Get<Image>("lightstick/blink_img").sprite.name);
        // The full second after turning blink off lets any pending toggle pass, so the background
        // must stay hidden.
        Run("lightstick btn_lightstick_blink", "wait 1");
        Assert.False(Active("lightstick/blink_bg"));
        Assert.Equal("blink_spr0", Get<Image>("lightstick/blink_img").sprite.name);
    }

    [Fact]
    public void G5_PlayIsFullScreenUntilCloseOrEscape()
    {
        Transform camera = Player.Find("Camera/LightStickCamera").transform;
        Run("lightstick btn_lightstick_play");
        // Play moves the camera to (150, 0, 0), sets the orthographic size to 10 and removes the
        // rotation.
        Assert.Equal((new Vector3(150, 0, 0), 10f), (camera.localPosition, Get<Camera>("Camera/LightStickCamera").orthographicSize));
        Assert.Equal(Quaternion.Euler(0, 0, 0), camera.rotation);
        Assert.True(Active("lightstick/bg"));
        Assert.False(Get<AdmobMng>("AdmobMng").bannerView.IsShown);
        Run("lightstick btn_lightstick_bg");
        Assert.True(Active("lightstick/stick_x"));
        Run("lightstick btn_lightstick_x");
        // Closing play restores the preview view: position (155, -24), size 25 and a 90 degree
        // rotation.
        Assert.Equal((new Vector3(155, -24, 0), 25f), (camera.localPosition, Get<Camera>("Camera/LightStickCamera").orthographicSize));
        Assert.Equal(Quaternion.Euler(0, 0, 90), camera.rotation);
        Assert.False(Active("lightstick/bg") || Active("lightstick/stick_x"));
        Assert.True(Get<AdmobMng>("AdmobMng").bannerView.IsShown);
        // The first Escape ends play but stays on the lightstick screen; the second returns to
        // main.
        Run("lightstick btn_lightstick_play", "lightstick btn_lightstick_bg", "key Escape");
        Assert.Equal(new Vector3(155, -24, 0), camera.localPosition);
        Assert.False(Active("lightstick/stick_x"));
        Assert.True(Active("lightstick") && Get<AdmobMng>("AdmobMng").bannerView.IsShown);
        Run("key Escape");
        Assert.True(Active("main"));
        Assert.False(Active("lightstick"));
    }
}
