/*
 * Tests saving, loading, deleting and the skin list against real files under the data folder. A
 * save writes a LedData JSON .dat under data and a PNG of the same name under DCIM/test/LED. Saved
 * reads the picture folder to learn the generated names. The load popup lists each save as a child
 * named by file name, an underscore and its list index. A child named by the bare file name acts
 * as the delete button. The tests click these children by path and then inspect the LED singleton,
 * the sign's graphics and the files left on disk.
 */
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FileTests : SceneTest
{
    /// <summary>
    /// Content paths of the load and skin popups' scroll lists; list entries are found as children
    /// by name.
    /// </summary>
    const string Sign = "canvas_parents/Canvas_LED/", Load = "Canvas_popup/popup_load/bg/scroll_bg/Scroll View/Viewport/Content/",
        Skins = "Canvas_popup/popup_skin/bg/scroll_bg/Scroll View/Viewport/Content/";

    public FileTests() => Run("main main_btn_led");

    static Text Label(string name) => Get<Text>(Sign + name);

    // The saved pictures' names, newest first; a save waits for the next second, as files are named by it.
    string[] Saved() => Directory.GetFiles(data + "/DCIM/test/LED").Select(Path.GetFileName).OrderByDescending(f => f).ToArray();

    static void Save()
    {
        // This wait lets F2 and F3, which save twice, get two distinct names.
        Thread.Sleep(1000);
        // Opens the save popup, then confirms it.
        Run("FileMng btn_save", "FileMng Save");
    }

    // True when the colour at path swaps after half a second and swaps back after another.
    static bool Blinks(string path)
    {
        Color first = Get<Graphic>(path).color;
        Run("wait 0.5");
        Color second = Get<Graphic>(path).color;
        Run("wait 0.5");
        // A colour that never changes gives false, as does one that changes but has not returned
        // after the second half second.
        return !second.Equals(first) && Get<Graphic>(path).color.Equals(first);
    }

    [Fact]
    public void F1_SaveWritesSettingsAndPictureAndClosesThePopup()
    {
        Run("FileMng btn_save");
        Assert.True(Active("Canvas_popup/popup_save"));
        Run("FileMng save_cancel");
        Assert.False(Active("Canvas_popup/popup_save"));
        Run("type field1 Saved", "Btn btn_text_color 4", "Btn btn_reverse reverse");
        Save();
        Assert.False(Active("Canvas_popup/popup_save"));
        // Single fails unless exactly one picture exists, so it also proves that the cancelled
        // popup saved nothing.
        string name = Path.GetFileNameWithoutExtension(Saved().Single());
        LedData saved = JsonUtility.FromJson<LedData>(File.ReadAllText(data + "/data/" + name + ".dat"));
        Assert.Equal(("Saved", 4, true), (saved.led_text, saved.text_color, saved.is_reverse));
        // The 2×2 size is only a starting value; LoadImage resizes the texture to the PNG's own
        // size.
        Texture2D picture = new Texture2D(2, 2);
        picture.LoadImage(File.ReadAllBytes(data + "/DCIM/test/LED/" + name + ".png"));
        Assert.Equal((1280, 720), (picture.width, picture.height));
        Assert.True(LED.Instance.is_reverse);
        Assert.True(Blinks(Sign + "Text"));
        // After saving, reverse must still be blinking and the camera must be back on the small
        // preview rect.
        Assert.Equal(new Rect(0.57f, 0.44f, 0.4f, 0.4f), Get<Camera>("Camera/LEDCamera").rect);
    }

    [Fact]
    public void F2_LoadRestoresEveryPartOfTheCheckedSign()
    {
        // Choosing skinlist1 before the first save stores that skin in it.
        Run("FileMng Skin_Load", "click " + Skins + "skinlist1.png_1", "Btn btn_popup_ok skin");
        Run("type field1 First", "led led_plus", "type field2 Sign", "Btn btn_text_color 3", "Btn btn_bg_color 7", "Btn btn_font_size right",
            "Btn btn_frame_color 4", "Btn btn_frame_shape 5", "Btn btn_reverse reverse", "Btn btn_effect 3");
        Save();
        // Clicking the selected skin a second time turns it off, as F4 shows, so the second save
        // holds no skin; the final assertion checks this.
        Run("type field1 Second", "led led_minus", "Btn btn_reverse reverse", "Btn btn_frameplay frameplay", "Btn btn_effect 6", "FileMng Skin_Load", "click " + Skins + "skinlist1.png_1");
        Save();
        // These changes after the second save must all be overwritten by the load.
        Run("Btn btn_text_color 8", "Btn btn_font_size left", "Btn btn_reverse reverse", "Btn btn_effect 5", "Btn btn_frame_color 28");
        Run("FileMng btn_load");
        string[] saved = Saved();
        // The newest save is listed first with suffix _0. The ?. makes a missing entry compare as
        // null instead of throwing.
        Assert.Equal(new[] { saved[0] + "_0", saved[1] + "_1" }, new[] { 0, 1 }.Select(i => Player.Find(Load + saved[i] + "_" + i)?.name));
        Assert.All(saved, s => Assert.Equal("delBtn", Player.Find(Load + s).tag));
        // Loads the older save, which holds "First" and "Sign".
        Run("click " + Load + saved[1] + "_1", "FileMng btn_loadpopup_ok");
        Assert.False(Active("Canvas_popup/popup_load"));
        // Font size step 6 gives 225, from 100 at step 1 plus 25 per step (step 9 gives 300 in
        // L5).
        Assert.Equal(("First\nSign", "Sign", 2, 225), (Label("Text").text, Label("Text2").text, LED.Instance.line, Label("Text1").fontSize));
        Assert.True(Active("led/field2"));
        Assert.Equal(new Color(255f, 187f / 255f, 0f), Get<Image>("led/text_img").color);
        // Reverse was on in the first save, so the background colour 7 blinks after the load.
        Assert.True(Blinks(Sign + "bg"));
        Assert.Equal(new Color(104f / 255f, 233f / 255f, 255f), Get<Image>(Sign + "frame1/frame_color10").color);
        Assert.Equal("frame_sprite_out4", Get<Image>(Sign + "shape1/frame_shape11").sprite.name);
        // The selected effect button's sprite index is its image index plus 8 (img2 gives 10), and
        // the others keep their own index.
        Assert.Equal(("effect_spr10", "effect_spr4"), (Get<Image>("led/effect_img2").sprite.name, Get<Image>("led/effect_img4").sprite.name));
        Assert.True(Label("Text").IsActive());
        // Abs is used because the shake can sit on either side; effect 3 shakes 50 along x.
        Assert.Equal(50f, System.Math.Abs(Label("Text").transform.localPosition.x));
        Assert.EndsWith("skinlist1.png", Get<RawImage>(Sign + "skin_img").texture.name);
        Assert.True(Active(Sign + "skin_img"));
        Run("FileMng btn_load", "click " + Load + saved[0] + "_0", "FileMng btn_loadpopup_ok");
        // Reverse was pressed twice before the second save, so it loads as off, while frame play
        // was on and makes the frame blink.
        Assert.Equal(("Second", false), (Label("Text").text, LED.Instance.is_reverse));
        Assert.True(Blinks(Sign + "frame1/frame_color10"));
        Assert.False(Active(Sign + "skin_img"));
    }

    [Fact]
    public void F2_NoEffectLoadCentresTheTextAndAnUncheckedOkLoadsNothing()
    {
        Run("type field1 Still");
        // is_blink is set on the singleton directly so this save records it, then it is cleared so
        // that only a load can set it again.
        LED.Instance.is_blink = true;
        Save();
        LED.Instance.is_blink = false;
        // btn_check clears the chosen entry, so the OK that follows must close the popup and load
        // nothing.
        Run("type field1 Moving", "Btn btn_effect 7", "wait 0.5", "FileMng btn_load", "click " + Load + Saved()[0] + "_0", "FileMng btn_check", "FileMng btn_loadpopup_ok");
        Assert.Equal("Moving", Label("Text").text);
        Assert.False(Active("Canvas_popup/popup_load"));
        // Loading the still save in the middle of slide 7 must end the slide: the whole text is
        // shown, the lines hidden, the text centred and button 7 reset.
        Run("FileMng btn_load", "click " + Load + Saved()[0] + "_0", "FileMng btn_loadpopup_ok", "wait 0.5");
        Assert.Equal("Still", Label("Text").text);
        Assert.True(LED.Instance.is_blink);
        Assert.True(Label("Text").IsActive());
        Assert.False(Label("Text1").IsActive());
        Assert.Equal(new Vector3(0, 0, 0), Label("Text").transform.localPosition);
        Assert.Equal("effect_spr6", Get<Image>("led/effect_img6").sprite.name);
    }

    [Fact]
    public void F3_DeleteRemovesBothFilesAndRelists()
    {
        Save();
        Save();
        string[] saved = Saved();
        // Clicks the bare-name child of the newest save, which deletes it.
        Run("FileMng btn_load", "click " + Load + saved[0]);
        Assert.Equal(new[] { saved[1] }, Saved());
        Assert.Single(Directory.GetFiles(data + "/data"));
        // The list is rebuilt, so the remaining save moves down to index _0 and the _1 entry is
        // gone.
        Assert.Equal(saved[1] + "_0", Player.Find(Load + saved[1] + "_0")?.name);
        Assert.Null(Player.Find(Load + saved[0]));
        Assert.Null(Player.Find(Load + saved[1] + "_1"));
        Assert.Single(Get<FileMng>("FileMng").led_btns_tex);
    }

    [Fact]
    public void F4_SkinsListNewFilesAndAClickShowsHidesOrSwitches()
    {
        Texture2D own = new Texture2D(64, 36);
        File.WriteAllBytes(data + "/DCIM/test/skin/aaa.png", own.EncodeToPNG());
        Run("FileMng Skin_Load");
        Assert.True(Active("Canvas_popup/popup_skin"));
        // The count of 4 includes the new aaa.png. Its entry and skinlist2's _3 show that the
        // suffix is the list position.
        Assert.Equal(4, Get<FileMng>("FileMng").skin_btns.Count);
        Assert.Equal("skinBtn", Player.Find(Skins + "aaa.png_0").tag);
        Run("click " + Skins + "aaa.png_0");
        Assert.EndsWith("aaa.png", Get<RawImage>(Sign + "skin_img").texture.name);
        Assert.Equal(Get<RawImage>(Sign + "skin_img").texture, Get<RawImage>("led/skin_smallimg").texture);
        // The check mark moves to the x of the clicked skin button.
        Assert.Equal(Player.Find(Skins + "aaa.png_0").transform.localPosition.x, Get<Image>(Skins + "skin_check").transform.localPosition.x);
        Run("click " + Skins + "aaa.png_0");
        // A second click on the shown skin hides all three images and stores "0" as the skin.
        Assert.False(Active(Sign + "skin_img") || Active("led/skin_smallimg") || Active(Skins + "skin_check"));
        Assert.Equal("0", LED.Instance.skin);
        // After the skin is turned on again, clicking another skin switches to it directly, and
        // the check stays shown.
        Run("click " + Skins + "aaa.png_0", "click " + Skins + "skinlist2.png_3");
        Assert.EndsWith("skinlist2.png", LED.Instance.skin);
        Assert.EndsWith("skinlist2.png", Get<RawImage>("led/skin_smallimg").texture.name);
        Assert.True(Active(Skins + "skin_check"));
    }

    [Fact]
    public void F5_ResetPutsEverySettingBackAndCentresTheText()
    {
        // Starts a slide and lets it run before leaving, so the reset must also stop a running
        // effect.
        Run("FileMng Skin_Load", "click " + Skins + "skinlist0.png_0", "led led_plus", "Btn btn_bg_color 2", "Btn btn_frame_shape 3", "Btn btn_reverse reverse",
            "Btn btn_frameplay frameplay", "Btn btn_font_size left", "Btn btn_effect 5", "wait 0.5", "main led_back", "wait 1");
        LED led = LED.Instance;
        // The defaults expected after reset: one line, colour and shape 20, font step 5, reverse,
        // frame play and effect off, and skin "0".
        Assert.Equal((1, 20, 20, 5, false, false, 0, "0"), (led.line, led.bg_color, led.bg_shape, led.font_size, led.is_reverse, led.is_frame_play, led.effect_num, led.skin));
        Assert.Equal(new Color(0f, 0f, 0f), Get<Image>(Sign + "bg").color);
        Assert.Equal(new Color(255f, 255f, 255f), Label("Text").color);
        Assert.Equal(("Message01", 200), (Label("Text").text, Label("Text").fontSize));
        Assert.Equal(new Vector3(0, 0, 0), Label("Text").transform.localPosition);
        Assert.False(Active(Sign + "shape2") || Active(Sign + "skin_img") || Label("Text1").IsActive());
        Assert.Equal(("5", "effect_spr4"), (Get<Text>("led/size_text").text, Get<Image>("led/effect_img4").sprite.name));
    }
}
