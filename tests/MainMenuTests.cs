/*
 * Tests the main menu by starting the app as a player would and driving it with command strings.
 * Each test gets a fresh en-US start on its own temporary data folder from SceneTest. Run feeds
 * the commands in order. Active and Get then check scene objects by their hierarchy path. Start
 * can restart the app on the same folder, to test another language or a second run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest
{
    [Fact]
    public void M1_StartShowsMenuBannerSkinsAndEnglishArt()
    {
        Assert.True(Active("main"));
        // The ad banner must already be showing after the first frame of the constructor's start.
        Assert.True(Get<AdmobMng>("AdmobMng").bannerView.IsShown);
        Assert.Equal(new[] { "skinlist0.png", "skinlist1.png", "skinlist2.png" },
            Directory.GetFiles(data + "/DCIM/test/skin").Select(Path.GetFileName).OrderBy(f => f));
        Assert.Equal("main_title_spr1", Get<Image>("UIMng/main_title").sprite.name);
        Assert.Equal("stick_speed_spr1", Get<Image>("UIMng/stick_speed").sprite.name);
    }

    [Theory]
    [InlineData("ko-KR", "0")]
    [InlineData("fr-FR", "1")]
    public void M1_ArtworkIndexIsZeroOnlyInKorean(string culture, string index)
    {
        // This is a second start, after the constructor's en-US one, and the culture set here
        // picks the artwork.
        Start(culture);
        // Korean gets sprite suffix 0, while French gets 1, the same as English.
        Assert.Equal("main_btn2_spr" + index, Get<Image>("UIMng/main_btn2").sprite.name);
        Assert.Equal("popup_exit_cancel_spr" + index, Get<Image>("UIMng/popup_exit_cancel").sprite.name);
        Assert.Equal("popup_exit_script_spr" + index, Get<Image>("UIMng/popup_exit_script").sprite.name);
    }

    [Fact]
    public void M1_BuiltInSkinsAreWrittenOnTheFirstRunOnly()
    {
        // The constructor's start already wrote the skins, so a restart after deleting one shows
        // they are not written again, and only two files remain listed.
        File.Delete(data + "/DCIM/test/skin/skinlist1.png");
        Start("en-US");
        Assert.False(File.Exists(data + "/DCIM/test/skin/skinlist1.png"));
        Assert.Equal(2, Get<FileMng>("FileMng").png_filelist.Count);
    }

    [Fact]
    public void M2_LedButtonOpensTheLedScreen()
    {
        Run("main main_btn_led");
        Assert.False(Active("main"));
        Assert.All(new[] { "led", "led/LED_Screen", "Camera/LEDCamera", "led/LED_menu1" }, p => Assert.True(Active(p)));
        Assert.False(Active("led/LED_menu2"));
        Assert.False(Active("lightstick"));
    }

    [Fact]
    public void M3_LightstickButtonOpensTheGlowStickScreen()
    {
        Run("main main_btn_lightstick");
        Assert.False(Active("main"));
        Assert.All(new[] { "lightstick", "lightstick/LightStick_Screen", "Camera/LightStickCamera" }, p => Assert.True(Active(p)));
        Assert.False(Active("led"));
    }

    [Fact]
    public void M4_FacebookButtonOpensThePage()
    {
        // OpenURL is seen only through console output; the finally block puts Console.Out back
        // even if Run throws.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Run("main main_btn_facebook"); }
        finally { Console.SetOut(console); }
        Assert.Contains("OpenURL https://www.facebook.com/ExamplePage01", output.ToString());
    }

    [Fact]
    public void M5_EscapeOpensExitPopupCancelHidesItOkQuits()
    {
        Run("key Escape");
        Assert.True(Active("Canvas_popup/popup_exit"));
        Run("main main_popup_cancel");
        Assert.False(Active("Canvas_popup/popup_exit"));
        Run("key Escape", "main main_popup_ok");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void M6_EscapeOnLedEditorResetsSettingsAndReturnsWithoutExitPopup()
    {
        // These commands move every LED setting away from its default before Escape.
        Run("main main_btn_led", "Btn btn_text_color 3", "Btn btn_font_size right", "Btn btn_frame_color 2", "led led_plus", "Btn btn_effect 6", "wait 0.3");
        Run("key Escape");
        Assert.True(Active("main"));
        Assert.False(Active("led"));
        Assert.False(Active("Canvas_popup/popup_exit"));
        LED led = LED.Instance;
        Assert.Equal((19, 5, 1, 28, 0), (led.text_color, led.font_size, led.line, led.frame_color, led.effect_num));
        Text text = Get<Text>("canvas_parents/Canvas_LED/Text");
        Assert.True(text.IsActive());
        Assert.Equal(new Vector3(0, 0, 0), text.transform.localPosition);
        Assert.Equal(200, text.fontSize);
        Assert.False(Player.Find("canvas_parents/Canvas_LED/frame1").activeSelf);
        Assert.False(Player.Find("led/field2").activeSelf);
    }

    [Fact]
    public void M6_EscapeOnGlowStickPreviewReturnsToMainMenu()
    {
        Run("main main_btn_lightstick", "key Escape");
        Assert.True(Active("main"));
        Assert.False(Active("lightstick"));
        Assert.False(Active("lightstick/LightStick_Screen"));
        Assert.False(Active("Canvas_popup/popup_exit"));
    }
}
