/*
 * Checks the LED editor screen against the sign: typed lines, the field layout for one to three
 * lines, tabs, font choice by language, font size, popups, and text, background and frame
 * settings. Each test opens the LED screen in its constructor, presses buttons through Run, and
 * reads the sign's labels under the canvas prefix, the editor's preview images and the LED
 * singleton. Selection state shows up in sprite names: a selected popup button gets the "_s"
 * version of its sprite, and the others keep the plain one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LedEditorTests : SceneTest
{
    const string Sign = "canvas_parents/Canvas_LED/";

    public LedEditorTests() => Run("main main_btn_led");

    static Text Label(string name) => Get<Text>(Sign + name);

    [Fact]
    public void L1_TypedLinesReachTheSignOnTheNextFrame()
    {
        Run("type field1 Hello");
        Assert.Equal("Hello", Label("Text").text);
        Run("led led_plus", "type field2 big", "led led_plus", "type field3 world");
        // With three lines the whole Text label joins them with newlines, and each numbered label
        // holds only its own line.
        Assert.Equal("Hello\nbig\nworld", Label("Text").text);
        Assert.Equal(new[] { "Hello", "big", "world" }, new[] { "Text1", "Text2", "Text3" }.Select(n => Label(n).text));
        Assert.Equal("Hello\nbig\nworld", LED.Instance.led_text);
    }

    [Fact]
    public void L2_PlusAndMinusKeepOneToThreeLinesAndRelayTheFields()
    {
        // With one line a minus press keeps the count at 1.
        Run("led led_minus");
        Assert.Equal(1, LED.Instance.line);
        Run("led led_plus");
        // With two lines the first field is 450 wide and sits at x -250.
        Assert.Equal((450f, -250f), (Get<RectTransform>("led/field1").size.x, Get<RectTransform>("led/field1").localPosition.x));
        Assert.True(Active("led/field2"));
        Assert.False(Active("led/field3"));
        // The second press goes past three lines, so the count of 3 checks the upper limit.
        Run("led led_plus", "led led_plus");
        Assert.Equal(3, LED.Instance.line);
        // Three fields are 330 apart and 300 wide. Going back to one line restores a field 900
        // wide.
        Assert.Equal(new[] { -330f, 0f, 330f }, new[] { "field1", "field2", "field3" }.Select(f => Get<RectTransform>("led/" + f).localPosition.x));
        Assert.Equal(300f, Get<RectTransform>("led/field3").size.x);
        Run("led led_minus", "led led_minus");
        Assert.Equal(900f, Get<RectTransform>("led/field1").size.x);
        Assert.False(Active("led/field2"));
    }

    [Fact]
    public void L2_LineChangeDuringASlideDividesTheLinesAgain()
    {
        Run("Btn btn_effect 5", "led led_plus");
        Assert.False(Label("Text").IsActive());
        Assert.True(Label("Text1").IsActive() && Label("Text2").IsActive());
        // Adding a line during a slide splits the text again; the two lines lie one 1280-wide
        // screen apart.
        Assert.Equal(1280f, Label("Text2").transform.localPosition.x - Label("Text1").transform.localPosition.x);
    }

    [Fact]
    public void L3_TabsSwitch()
    {
        Run("Btn btn_tab effect_play");
        Assert.True(Active("canvas_parents/Canvas/screen_led/2_effect_play"));
        Assert.False(Active("canvas_parents/Canvas/screen_led/1_text_color"));
        Run("Btn btn_tab text_color");
        Assert.True(Active("canvas_parents/Canvas/screen_led/1_text_color"));
        Assert.False(Active("canvas_parents/Canvas/screen_led/2_effect_play"));
    }

    [Fact]
    public void L4_FontStepsWithinTenFontsInKorean()
    {
        // After the restart in Korean the LED screen must be opened again. A left press at the
        // first font keeps it at 1.
        Start("ko-KR");
        Run("main main_btn_led", "Btn btn_font_sel left");
        Assert.Equal("1", Get<Text>("led/sel_text").text);
        Run("Btn btn_font_sel right", "Btn btn_font_sel right");
        Assert.Equal("3", Get<Text>("led/sel_text").text);
        // The shown number counts from 1 and the font name from 0, so "3" means font_sel2 on all
        // four labels.
        Assert.All(new[] { "Text", "Text1", "Text2", "Text3" }, n => Assert.Equal("font_sel2", Label(n).font.name));
        // LED.font stores the Font object's ToString text, which is its name followed by the type
        // name.
        Assert.Equal("font_sel2 (UnityEngine.Font)", LED.Instance.font);
        // Nine presses from font 3 go past 10, so the display stopping at "10" (font_sel9) tests
        // the upper limit.
        for (int i = 0; i < 9; i++)
            Run("Btn btn_font_sel right");
        Assert.Equal("10", Get<Text>("led/sel_text").text);
        Assert.Equal("font_sel9", Label("Text3").font.name);
    }

    [Fact]
    public void L4_FontStepsInEnglishAndStaysOnFont8Elsewhere()
    {
        Run("Btn btn_font_sel right");
        Assert.Equal("2", Get<Text>("led/sel_text").text);
        Assert.Equal("font_sel1", Label("Text").font.name);
        Start("fr-FR");
        // In French the right arrow is hidden and the labels use font_sel7.
        Assert.False(Active("led/font_right"));
        Assert.Equal("font_sel7", Label("Text").font.name);
    }

    [Fact]
    public void L5_FontSizeStepsOneToNine()
    {
        // Five presses from the default step 5 reach 9, one more than needed, so the display also
        // tests the upper limit. Sizes run from 100 at step 1 to 300 at step 9.
        for (int i = 0; i < 5; i++)
            Run("Btn btn_font_size right");
        Assert.Equal("9", Get<Text>("led/size_text").text);
        Assert.All(new[] { "Text", "Text1", "Text2", "Text3" }, n => Assert.Equal(300, Label(n).fontSize));
        for (int i = 0; i < 9; i++)
            Run("Btn btn_font_size left");
        Assert.Equal("1", Get<Text>("led/size_text").text);
        Assert.Equal(100, Label("Text2").fontSize);
        Assert.Equal(1, LED.Instance.font_size);
    }

    [Fact]
    public void L6_PopupsOpenAndClose()
    {
        foreach (string name in new[] { "text", "bg", "frame", "shape" })
        {
            Run("Btn btn_popup " + name);
            Assert.True(Active("Canvas_popup/popup_" + name));
            Run("Btn btn_popup_ok " + name);
            Assert.False(Active("Canvas_popup/popup_" + name));
        }
        Run("FileMng Skin_Load", "Btn btn_popup_ok skin");
        Assert.False(Active("Canvas_popup/popup_skin"));
    }

    [Fact]
    public void L7_TextColourColoursLabelsPreviewAndPopupButtons()
    {
        Run("Btn btn_text_color 3", "Btn btn_text_color 5");
        Color five = new Color(171f / 255f, 242f / 255f, 0f);
        Assert.All(new[] { "Text", "Text1", "Text2", "Text3" }, n => Assert.Equal(five, Label(n).color));
        Assert.Equal(five, Get<Image>("led/text_img").color);
        // Only the chosen button has the "_s" sprite. Button 3 reverts when 5 is chosen, and
        // choosing 5 again keeps it selected.
        Assert.Equal("text_bg/color_5_s", Get<Image>("Canvas_popup/popup_text/bg/btn5").sprite.name);
        Assert.Equal("text_bg/color_3", Get<Image>("Canvas_popup/popup_text/bg/btn3").sprite.name);
        Assert.Equal("text_bg/color_19", Get<Image>("Canvas_popup/popup_text/bg/btn19").sprite.name);
        Run("Btn btn_text_color 5");
        Assert.Equal("text_bg/color_5_s", Get<Image>("Canvas_popup/popup_text/bg/btn5").sprite.name);
    }

    [Fact]
    public void L7_ColourChangeKeepsReverseGoing()
    {
        Run("Btn btn_reverse reverse", "Btn btn_text_color 5");
        Assert.True(LED.Instance.is_reverse);
        // The reverse phase is still showing black text right after the colour change; half a
        // second later the new colour appears, so reverse keeps running.
        Assert.Equal(new Color(0, 0, 0), Label("Text").color);
        Run("wait 0.5");
        Assert.Equal(new Color(171f / 255f, 242f / 255f, 0f), Label("Text").color);
    }

    [Fact]
    public void L8_BackgroundColourColoursSignAndPreview()
    {
        Run("Btn btn_bg_color 7", "Btn btn_bg_color 1");
        Assert.Equal(new Color(255f, 0f, 0f), Get<Image>(Sign + "bg").color);
        Assert.Equal(new Color(255f, 0f, 0f), Get<Image>("led/bg_img").color);
        Assert.Equal("text_bg/color_1_s", Get<Image>("Canvas_popup/popup_bg/bg/btn1").sprite.name);
        Assert.Equal("text_bg/color_7", Get<Image>("Canvas_popup/popup_bg/bg/btn7").sprite.name);
        Assert.Equal(1, LED.Instance.bg_color);
    }

    [Fact]
    public void L9_FrameColourColoursBothLayersAnd28HidesThem()
    {
        Run("Btn btn_frame_color 2", "Btn btn_frame_color 3");
        Assert.True(Active(Sign + "frame1") && Active(Sign + "frame2"));
        Assert.All(new[] { "frame1/frame_color10", "frame1/frame_color11" }, p => Assert.Equal(new Color(1f / 255f, 0f, 255f), Get<Image>(Sign + p).color));
        // The two layers take different colours: the outer frame1 images and the inner frame2
        // images.
        Assert.Equal(new Color(0f, 216f / 255f, 255f), Get<Image>(Sign + "frame2/frame_color21").color);
        Assert.Equal("frame/frame_color_3", Get<Image>("led/frame_img").sprite.name);
        Assert.Equal("frame/frame_color_2", Get<Image>("Canvas_popup/popup_frame/bg/btn2").sprite.name);
        // No shape has been chosen, so the outer shape layer stays hidden.
        Assert.False(Active(Sign + "shape1"));
        // Colour 28 hides both frame layers.
        Run("Btn btn_frame_color 28");
        Assert.False(Active(Sign + "frame1") || Active(Sign + "frame2"));
    }

    [Fact]
    public void L10_FrameShapeSetsSpritesAnd20HidesThem()
    {
        Run("Btn btn_frame_shape 4");
        Assert.True(Active(Sign + "shape2"));
        Assert.False(Active(Sign + "shape1"));
        // Shape 4 uses the inner sprite numbered 3, and only the inner layer shows.
        Assert.Equal("frame_sprite_in3", Get<Image>(Sign + "shape2/frame_shape21").sprite.name);
        Run("Btn btn_frame_color 5", "Btn btn_frame_shape 7");
        // Once a frame colour is set, shape 7 also shows the outer layer, using the out sprite
        // numbered 6.
        Assert.True(Active(Sign + "shape1"));
        Assert.Equal("frame_sprite_out6", Get<Image>(Sign + "shape1/frame_shape10").sprite.name);
        Assert.Equal("shape/shape_7", Get<Image>("led/shape_img").sprite.name);
        Assert.Equal("shape/shape_4", Get<Image>("Canvas_popup/popup_shape/bg/btn4").sprite.name);
        Run("Btn btn_frame_shape 20");
        Assert.False(Active(Sign + "shape1") || Active(Sign + "shape2"));
        // Shape 20 hides both shape layers and is still stored, as in the reset defaults.
        Assert.Equal(20, LED.Instance.bg_shape);
    }
}
