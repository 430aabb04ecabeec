/*
 * Builds, in code, the scene that the scripts expect, as Unity would load it (shared/SCENE.md):
 * the objects, paths, resources, prefabs and inspector fields that src/ reads, with blank
 * placeholder art named by its path or by field and index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every object made here goes into the one scene through Obj. Obj reuses any object that
/// Player.Find already returns, so the same path can be named several times, and later calls add to
/// what earlier ones made.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Each prefix ends in a slash, so appending a name gives a full path for Obj.
    /// </summary>
    const string Popups = "Canvas_popup/", Sign = "canvas_parents/Canvas_LED/", Effect = "canvas_parents/Canvas/screen_led/2_effect_play/Effect/";

    // Array lengths that the code indexes; other arrays of art or images get two items.
    static readonly Dictionary<string, int> counts = new Dictionary<string, int> {
        { "shape_spr", 20 }, { "color_spr", 16 }, { "effect_spr", 16 }, { "frame_sprite_out", 19 }, { "frame_sprite_in", 19 },
        { "font_sel", 10 }, { "effect_img", 8 }, { "shape_img", 10 }, { "color_img", 8 }, { "skinlist", 3 }, { "blink_spr", 2 },
    };

    /// <summary>
    /// The order matters. The art goes into Resources before PopupButtons loads it. Each manager's
    /// hand-set fields come before its Fill, since Fill fills only the fields that are still null.
    /// </summary>
    public static void Build()
    {
        PlayerLoop.Clear();
        // The range is inclusive, so each of the two colour sets has 29 entries, while shapes run
        // only from 1 to 20. For i = 5 this registers text_bg/color_5, frame/frame_color_5 and
        // shape/shape_5, each also with an _s copy.
        for (int i = 0; i <= 28; i++)
        {
            Sprites("text_bg/color_" + i);
            Sprites("frame/frame_color_" + i);
            if (i >= 1 && i <= 20)
                Sprites("shape/shape_" + i);
        }
        // Resources.Add takes each prefab out of the scene, so Player.Find does not see it. The
        // second argument of Prefab is the prefab's tag.
        Resources.Add("_Prefab/btn", Prefab("btn", "skinBtn"));
        Resources.Add("_Prefab/led_btn", Prefab("led_btn", "pngBtn"));
        Resources.Add("_Prefab/del_btn", Prefab("del_btn", "delBtn"));

        // The sign, the editor's tabs and the popups.
        Text[] labels = new[] { "Text", "Text1", "Text2", "Text3" }.Select(n => Add<Text>(Sign + n, n == "Text")).ToArray();
        Add<Image>(Sign + "bg").color = new Color(0, 0, 0);
        Obj("canvas_parents/Canvas/screen_led/1_text_color");
        // This object is made inactive here. The Effect children added next find it through
        // Player.Find, which includes inactive objects, so they hang under it and are hidden with
        // it.
        Obj("canvas_parents/Canvas/screen_led/2_effect_play", false);
        Add<Image>(Effect + "effect_reverse/reverse");
        Add<Image>(Effect + "effect_frame/frame");
        // Every popup starts inactive. Later Obj calls on these paths return these same objects
        // rather than making active ones.
        foreach (string popup in new[] { "popup_text", "popup_bg", "popup_frame", "popup_shape", "popup_skin", "popup_load", "popup_save", "popup_exit" })
            Obj(Popups + popup, false);
        // The last number picks the one button that shows the _s art. In popup_text, btn19 gets
        // text_bg/color_19_s and the other 28 buttons get plain colours.
        PopupButtons("popup_text", "text_bg/color_", 0, 28, 19);
        PopupButtons("popup_bg", "text_bg/color_", 0, 28, 20);
        PopupButtons("popup_frame", "frame/frame_color_", 0, 28, 28);
        PopupButtons("popup_shape", "shape/shape_", 1, 20, 20);
        Camera ledCamera = Add<Camera>("Camera/LEDCamera");
        ledCamera.rect = new Rect(0.57f, 0.44f, 0.4f, 0.4f);
        Camera stickCamera = Add<Camera>("Camera/LightStickCamera");
        stickCamera.transform.localPosition = new Vector3(155f, -24f, 0f);
        stickCamera.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        stickCamera.orthographicSize = 25f;

        // The managers.
        mainMng main = Add<mainMng>("main");
        // Of the managers, main starts active while led and lightstick start hidden.
        ledMng led = Add<ledMng>("led", false);
        lightstickMng stick = Add<lightstickMng>("lightstick", false);
        Btn btn = Add<Btn>("Btn");
        FileMng file = Add<FileMng>("FileMng");
        UIMng ui = Add<UIMng>("UIMng");
        AdmobMng admob = Add<AdmobMng>("AdmobMng");
        CameraMng camera = Add<CameraMng>("CameraMng");

        main.main = main.gameObject;
        main.led = led.gameObject;
        main.lightstick = stick.gameObject;
        main.LED_Screen = Obj("led/LED_Screen", false);
        main.LED_Camera = ledCamera.gameObject;
        main.LightStick_Screen = Obj("lightstick/LightStick_Screen", false);
        main.LightStick_Camera = stickCamera.gameObject;
        // This returns the inactive popup made above, because Obj's active flag applies only to a
        // new object.
        main.popup_exit = Obj(Popups + "popup_exit");
        main.admob_mng = admob;
        main.FILEMNG = file.gameObject;
        // Main's remaining placeholders are made under led, not under main.
        Fill(main, "led");

        led.text = labels[0];
        led.text1 = labels[1];
        led.text2 = labels[2];
        led.text3 = labels[3];
        led.main = main.gameObject;
        led.led = led.gameObject;
        led.LED_Screen = main.LED_Screen;
        led.btn_mng = btn;
        Fill(led, "led");
        // Fill made the objects of field2 and field3 as active objects under led, so they are
        // hidden here afterwards.
        led.field2.gameObject.SetActive(false);
        led.field3.gameObject.SetActive(false);

        btn.camera_mng = camera;
        btn.Admob_mng = admob;
        btn.main_mng = main;
        btn.led_mng = led;
        btn.frame1 = Obj(Sign + "frame1", false);
        btn.frame2 = Obj(Sign + "frame2", false);
        btn.shape1 = Obj(Sign + "shape1", false);
        btn.shape2 = Obj(Sign + "shape2", false);
        // Images appends the index to the path, so this makes frame_color10 and frame_color11
        // under frame1.
        btn.frame_color1 = Images(Sign + "frame1/frame_color1", 2);
        btn.frame_color2 = Images(Sign + "frame2/frame_color2", 2);
        btn.frame_shape1 = Images(Sign + "shape1/frame_shape1", 2);
        btn.frame_shape2 = Images(Sign + "shape2/frame_shape2", 2);
        btn.led_x = Add<Image>("led/led_x", false);
        Fill(btn, "led");
        // This must come after Fill, which is what creates bg_img.
        btn.bg_img.color = new Color(0, 0, 0);
        foreach (Text label in labels)
        {
            // font_sel comes from Fill(btn) above as ten placeholder fonts, per the counts table,
            // so this loop must follow that call.
            label.font = btn.font_sel[0];
            label.fontSize = 200;
        }

        file.popup_skin = Obj(Popups + "popup_skin");
        file.popup_save = Obj(Popups + "popup_save");
        // One popup object serves both fields.
        file.popup_load = file.popupload = Obj(Popups + "popup_load");
        file.LEDMNG = led.gameObject;
        file.BTNMNG = btn.gameObject;
        file.skin_scrollview = Scroll("popup_skin");
        file.led_scrollview = Scroll("popup_load");
        file.skin_img = Add<RawImage>(Sign + "skin_img");
        // This goes under the Content object that Scroll has just set as the skin list's content.
        file.skin_check = Add<Image>(Popups + "popup_skin/bg/scroll_bg/Scroll View/Viewport/Content/skin_check");
        // led_check sits under Viewport, beside Content rather than inside it, and starts hidden.
        file.led_check = Add<Image>(Popups + "popup_load/bg/scroll_bg/Scroll View/Viewport/led_check", false);
        file.led_camera = ledCamera;
        file.CM = camera;
        Fill(file, "led");
        file.skin_smallimg.gameObject.SetActive(false);

        stick.Admob_mng = admob;
        stick.main = main.gameObject;
        stick.lightstick = stick.gameObject;
        stick.CM = camera;
        stick.stick_group = Obj("lightstick/LightStick_Screen/stick_group");
        // This makes 19 sticks, stick0 to stick18, in index order.
        stick.stick = Enumerable.Range(0, 19).Select(Stick).ToArray();
        stick.bg = Add<Image>("lightstick/bg", false);
        stick.stick_x = Add<Image>("lightstick/stick_x", false);
        stick.blink_bg = Obj("lightstick/blink_bg", false);
        // Array fields of lightstickMng that are not in counts get seven items here rather than
        // two.
        Fill(stick, "lightstick");

        Fill(ui, "UIMng");
    }

    // stick[i]: shapes 1..9 at shape-1, their colour-8 versions at shape+8, shape 10 at 18.
    static GameObject Stick(int i)
    {
        // For i = 12 this gives 12 % 9 + 1 = 4. For i = 8 and i = 17 it gives 9, and for i = 18 it
        // gives 10.
        int shape = i == 18 ? 10 : i % 9 + 1;
        string path = "lightstick/LightStick_Screen/stick_group/stick" + i;
        // Only stick0 starts active.
        GameObject stick = Obj(path, i == 0);
        // Shapes 1, 9 and 10 (i = 0, 8, 9, 17 and 18) carry their renderer and Animator on the
        // stick itself and have no children. The other sticks get a child named after the shape,
        // plus a tail.
        if (shape == 1 || shape >= 9)
        {
            stick.AddComponent<SpriteRenderer>();
            stick.AddComponent<Animator>();
            return stick;
        }
        Add<SpriteRenderer>(path + "/stick" + shape).gameObject.AddComponent<Animator>();
        SpriteRenderer tail = Add<SpriteRenderer>(path + "/tail");
        // Only the second set, i = 9 to 17, gets an animated tail. For example, i = 12 gets
        // stick12/stick4 and an animated tail, while i = 3 gets stick3/stick4 and a still tail.
        if (i > 8)
            tail.gameObject.AddComponent<Animator>();
        return stick;
    }

    // Gives each unset public field of a manager what the scene would hold: art placeholders,
    // empty lists, and objects named after the field under parent.
    static void Fill(Component manager, string parent)
    {
        // DeclaredOnly leaves fields inherited from base classes untouched.
        foreach (FieldInfo f in manager.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // Anything already set, by Build or by a field initializer, is kept. Value-type fields
            // are never null here, so they are skipped too.
            if (f.GetValue(manager) != null)
                continue;
            System.Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (f.FieldType == typeof(List<string>))
                f.SetValue(manager, new List<string>());
            else if (f.FieldType.IsArray)
            {
                // For example, shape_spr gets 20 items named led/shape_spr0 to led/shape_spr19. An
                // array not listed in counts gets 7 items on a lightstickMng and 2 elsewhere.
                int n = counts.TryGetValue(f.Name, out int c) ? c : manager is lightstickMng ? 7 : 2;
                System.Array items = System.Array.CreateInstance(type, n);
                for (int i = 0; i < n; i++)
                    items.SetValue(Make(type, parent + "/" + f.Name + i), i);
                f.SetValue(manager, items);
            }
            else if (typeof(Object).IsAssignableFrom(type))
                f.SetValue(manager, Make(type, parent + "/" + f.Name));
        }
    }

    static object Make(System.Type type, string path)
    {
        // Only the last path segment names the asset, so led/font_sel3 gives a font named
        // font_sel3.
        string name = path.Substring(path.LastIndexOf('/') + 1);
        if (type == typeof(Sprite))
            return Art(name);
        if (type == typeof(Font))
            return new Font { name = name };
        // Textures are 128 by 72 blank pixels. Like sprites and fonts, they are not put in the
        // scene.
        if (type == typeof(Texture2D))
            return new Texture2D(128, 72) { name = name };
        GameObject go = Obj(path);
        // Any other type is taken as a component. A new object at the path gets one through
        // AddComponent, which is called by reflection because the type is only known at run time.
        return type == typeof(GameObject) ? go : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }

    static Sprite Art(string name)
    {
        // Sprite.Create, as defined in this document, ignores its arguments, so the sprite carries
        // nothing but the name set next.
        Sprite sprite = Sprite.Create(null, new Rect(), new Vector2());
        sprite.name = name;
        return sprite;
    }

    static void Sprites(string path)
    {
        // Each piece of art is registered twice: plain, and with _s, the form PopupButtons loads
        // for a selected button.
        Resources.Add(path, Art(path));
        Resources.Add(path + "_s", Art(path + "_s"));
    }

    static GameObject Prefab(string name, string tag)
    {
        GameObject prefab = new GameObject(name) { tag = tag };
        prefab.AddComponent<Image>();
        return prefab;
    }

    static void PopupButtons(string popup, string art, int first, int last, int selected)
    {
        // Both ends are inclusive. Resources.Load gives null for a path that was never registered,
        // which leaves that button's sprite unset.
        for (int i = first; i <= last; i++)
            Add<Image>(Popups + popup + "/bg/btn" + i).sprite = Resources.Load<Sprite>(art + i + (i == selected ? "_s" : ""));
    }

    static ScrollRect Scroll(string popup)
    {
        // The Content transform can be cast to RectTransform because every GameObject starts with
        // one.
        ScrollRect scroll = Add<ScrollRect>(Popups + popup + "/bg/scroll_bg/Scroll View");
        scroll.content = (RectTransform)Obj(Popups + popup + "/bg/scroll_bg/Scroll View/Viewport/Content").transform;
        return scroll;
    }

    static Image[] Images(string path, int n) => Enumerable.Range(0, n).Select(i => Add<Image>(path + i)).ToArray();

    /// <summary>
    /// Obj reuses an existing object, so active matters only for a new one. Each call adds a
    /// further component.
    /// </summary>
    static T Add<T>(string path, bool active = true) where T : Component, new() => Obj(path, active).AddComponent<T>();

    // The object at path, made with its parents where missing; a new one is made active or not.
    static GameObject Obj(string path, bool active = true)
    {
        // Player.Find also finds inactive objects. A name without a slash matches the nearest
        // object of that name anywhere, not only a root.
        GameObject go = Player.Find(path);
        if (go != null)
            return go;
        int slash = path.LastIndexOf('/');
        go = new GameObject(path.Substring(slash + 1));
        // Missing parents are made first by recursion and are active by default. For example,
        // Obj("Camera/LEDCamera") makes an active root named Camera, then LEDCamera under it.
        go.transform.SetParent(slash < 0 ? null : Obj(path.Substring(0, slash)).transform);
        go.SetActive(active);
        return go;
    }
}
