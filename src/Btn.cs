/*
 * Runs the settings and playback screen of a scrolling LED text display. Handlers change the font,
 * size, colors, frame, shape, speed and effect of four Text objects and a background Image, and
 * copy each choice into the shared LED.Instance object so it can be loaded again later. Start
 * finds the scene objects by hierarchy path and seeds the previous-selection indices from
 * LED.Instance, so it must run before any handler. Update moves the active effect every frame and
 * uses the is_cor/is_stop pair with a delayed StopTime call to pause the multi-line effects at
 * center. The text-reverse and frame-play toggles start and cancel repeating timers, and Play and
 * btn_led_x switch between preview and full-screen LED mode.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Public fields are serialized and set from the scene; the private ones are filled in Start or
/// hold runtime state shared by the handlers, the effect methods and the repeating timers.
/// </summary>
public class Btn : MonoBehaviour {
    public CameraMng camera_mng;
    /// <summary>
    /// True only between Play and btn_led_x; Update reads it to decide what Escape does, and
    /// btn_ledbg toggles led_x only while it is set.
    /// </summary>
    bool   is_led;
    public AdmobMng Admob_mng;
    public mainMng main_mng;
    public ledMng led_mng;

    //expand btn
    public Text sel_text;
    /// <summary>
    /// Upper bound for font_sel_num. Start sets it to 10 only for Korean or English system
    /// languages; otherwise it stays 0, so the "right" arrow can never advance and the arrows are
    /// hidden.
    /// </summary>
    int sel_max_size;
    /// <summary>
    /// One-based index into font_sel; the font in use is always font_sel[font_sel_num - 1], and
    /// sel_text shows this number.
    /// </summary>
    int font_sel_num;
    public Font[] font_sel;
    public Text size_text;
    /// <summary>
    /// One-based size step from 1 to 9 that picks a point size from size; see btn_font_size.
    /// </summary>
    int font_size;
    public Image font_right, font_left;

    /// <summary>
    /// text is the single centered line that effects 1 to 4 move; text1 to text3 are the separate
    /// lines that effects 5 to 8 scroll, shown according to LED.Instance.line. Colors and fonts are
    /// always applied to all four together.
    /// </summary>
    Text text, text1, text2, text3;
    Image led_bg;
    GameObject tab_text_color, tab_effect_play;
    /// <summary>
    /// Point sizes indexed by font_size - 1, rising by 25 from 100 at step 1 to 300 at step 9.
    /// </summary>
    int[] size = new int[] { 100, 125, 150, 175, 200, 225, 250, 275, 300 };
    public Image text_img;
    public Image bg_img;

    //frame, shape
    public Image frame_img;
    public Image shape_img;
    public GameObject frame1;
    public GameObject frame2;
    public Image[] frame_color1;
    public Image[] frame_color2;
    public GameObject shape1;
    public GameObject shape2;
    public Image[] frame_shape1;
    public Image[] frame_shape2;
    public Sprite[] frame_sprite_out;
    public Sprite[] frame_sprite_in;
    /// <summary>
    /// Palette indexed directly by the text and background button numbers, and through frame_color
    /// by the frame buttons; it has 29 entries, indices 0 to 28.
    /// </summary>
    Color[] color = new Color[] {
        new Color(0f, 0f, 0f),
        new Color(255f, 0f, 0f),
        new Color(255f, 94f / 255f, 0f),
        new Color(255f, 187f / 255f, 0f),
        new Color(255f, 228f / 255f, 0f),
        new Color(171f / 255f, 242f / 255f, 0f),
        new Color(29f / 255f, 219f / 255f, 22f / 255f),
        new Color(0f, 216f / 255f, 255f),
        new Color(0f, 84f / 255f, 225f),
        new Color(1f / 255f, 0f, 255f),
        new Color(95f / 255f, 0f, 255f),
        new Color(255f, 0f, 222f / 255f),
        new Color(255f, 0f, 127f / 255f),
        new Color(255f, 100f / 255f, 100f / 255f),
        new Color(255f, 214f / 255f, 103f / 255f),
        new Color(188f / 255f, 229f / 255f, 92f / 255f),
        new Color(104f / 255f, 233f / 255f, 255f),
        new Color(165f / 255f, 102f / 255f, 255f),
        new Color(255f, 109f / 255f, 178f / 255f),
        new Color(255f, 255f, 255f),
        new Color(0f, 0f, 0f),
        new Color(27f / 255f, 255f, 184f / 255f),
        new Color(141f / 255f,64f / 255f,0f),
        new Color(58f / 255f,26f / 255f,0f),
        new Color(109f / 255f,185f / 255f,255f),
        new Color(253f / 255f,255f,146f / 255f),
        new Color(34f / 255f,117f / 255f,0f),
        new Color(168f / 255f,168f / 255f,168f / 255f),
        new Color(61f / 255f,61f / 255f,61f / 255f)
    };
    /// <summary>
    /// Two rows of 29 palette indices. Entry num gives the color of the frame_color1 images and
    /// entry num + 29 the color of the frame_color2 images for frame button num. Example: button 3
    /// reads frame_color[3] = 9 and frame_color[32] = 7, so the two layers get color[9] and
    /// color[7].
    /// </summary>
    int[] frame_color = new int[] { 
        0, 1, 2, 9, 16, 18, 11, 5, 6, 12, 4, 17, 18, 10, 6, 13, 1, 14, 3, 20, 11, 9, 21, 26, 26, 3, 21, 18, 20,
        0, 3, 4, 7, 13, 9, 6, 17, 1, 4, 6, 1, 11, 11, 10, 5, 13, 2, 20, 19, 7, 19, 17, 27, 23, 25, 19, 19, 20
    };

    //option
    GameObject popup_text, popup_bg, popup_frame, popup_shape, popup_skin;
    /// <summary>
    /// Button numbers currently marked selected in each popup. A tap on the same number is ignored,
    /// and the old number is used to give that button its plain sprite back.
    /// </summary>
    int prev_text_btn, prev_bg_btn, prev_frame_btn, prev_shape_btn;

    /// <summary>
    /// Speed step from 1 to 5, kept in range by btn_speed. Scroll effects move movespeed * 4 units
    /// per frame; the blink effects turn it into an interval through set_movespeed.
    /// </summary>
    int movespeed;
    public Text movespeed_text;

    /// <summary>
    /// Fixed layout extent in local units (1280 by 720) used to stage and wrap the multi-line
    /// effects 5 to 8 and DivideText, independent of the actual Screen size.
    /// </summary>
    int width = 1280;
    int height = 720;

    //Effect
    int effect_now, effect_prev;
    /// <summary>
    /// True while an effect runs; Update only moves text when it is set.
    /// </summary>
    bool is_effect;
    public Image[] effect_img;
    public Sprite[] effect_spr;
    /// <summary>
    /// Seconds since the last blink toggle. Update adds Time.deltaTime every frame, whether or not
    /// a blink effect runs, and Effect3/Effect4 reset it to 0, so the first blink after switching
    /// can fire at once.
    /// </summary>
    float time;
    public Sprite[] effect_on_off;

    /// <summary>
    /// Gates effect dispatch in Update. A line effect clears it when a line snaps to center, which
    /// pauses all movement until StopTime sets it again.
    /// </summary>
    public bool is_cor;
    /// <summary>
    /// Set by StopTime after a pause so the centered line is not snapped again while it moves on;
    /// cleared whenever a line wraps around or an effect is started or restaged.
    /// </summary>
    public bool is_stop;

    /// <summary>
    /// Image that btn_ledbg toggles while in LED mode and btn_led_x hides on leaving it.
    /// </summary>
    public Image led_x;

    // Use this for initialization
    void Start () {
        // Scene references are resolved by hierarchy path at startup, so renaming or moving these
        // objects breaks every handler that uses them.
        text = GameObject.Find("canvas_parents").transform.FindChild("Canvas_LED/Text").GetComponent<Text>();
        text1 = GameObject.Find("canvas_parents").transform.FindChild("Canvas_LED/Text1").GetComponent<Text>();
        text2 = GameObject.Find("canvas_parents").transform.FindChild("Canvas_LED/Text2").GetComponent<Text>();
        text3 = GameObject.Find("canvas_parents").transform.FindChild("Canvas_LED/Text3").GetComponent<Text>();

        //popup
        popup_text = GameObject.Find("Canvas_popup").transform.FindChild("popup_text").gameObject;
        popup_bg = GameObject.Find("Canvas_popup").transform.FindChild("popup_bg").gameObject;
        popup_frame = GameObject.Find("Canvas_popup").transform.FindChild("popup_frame").gameObject;
        popup_shape = GameObject.Find("Canvas_popup").transform.FindChild("popup_shape").gameObject;
        popup_skin = GameObject.Find("Canvas_popup").transform.FindChild("popup_skin").gameObject;

        led_bg = GameObject.Find("canvas_parents").transform.FindChild("Canvas_LED/bg").GetComponent<Image>();
        tab_text_color = GameObject.Find("canvas_parents").transform.FindChild("Canvas/screen_led/1_text_color").gameObject;
        tab_effect_play = GameObject.Find("canvas_parents").transform.FindChild("Canvas/screen_led/2_effect_play").gameObject;

        //local language
        string lang = Application.systemLanguage.ToString();
        // Only Korean and English unlock the font arrows; a limit of 10 means font_sel needs at
        // least 10 entries for the "right" arrow to stay in range.
        if (lang == "Korean" || lang == "English")
        {
            sel_max_size = 10;
        }
        //init
        font_sel_num = 1;
        font_size = 5;
        sel_text.text = font_sel_num.ToString();
        size_text.text = font_size.ToString();

        //option
        prev_text_btn = LED.Instance.text_color;
        prev_bg_btn = LED.Instance.bg_color;
        prev_frame_btn = LED.Instance.frame_color;
        prev_shape_btn = LED.Instance.bg_shape;

        // Default speed step 3; movespeed_text is not written here, only by btn_speed.
        movespeed = 3;

        is_stop = false;        //도는 중에 작동시를 위해 전역변수로 선언
        is_cor = true;
        is_led = false;
        // For other languages the arrows are hidden and font_sel[7] is forced: its name is stored
        // and "load" then finds it, so the counter becomes 8 unless a later entry has the same
        // name.
        if (Application.systemLanguage == SystemLanguage.Korean|| Application.systemLanguage == SystemLanguage.English)
        {

        }
        else
        {
            font_right.gameObject.SetActive(false);
            font_left.gameObject.SetActive(false);
            LED.Instance.font = font_sel[7].ToString();
            btn_font_sel("load");
        }
    }

    // Update is called once per frame
    void Update () {

        // Advances the blink clock used by Effect3 and Effect4.
        time = time + Time.deltaTime;

        // Effects run once per frame while is_cor is true; their steps are fixed per call and not
        // scaled by deltaTime, so the on-screen speed follows the frame rate. Effect numbers
        // outside 1 to 8 move nothing.
        if (is_cor && is_effect)
        {
            switch (effect_now)
            {
                case 1:
                    Effect1();
                    break;
                case 2:
                    Effect2();
                    break;
                case 3:
                    Effect3();
                    break;
                case 4:
                    Effect4();
                    break;
                case 5:
                    Effect5();
                    break;
                case 6:
                    Effect6();
                    break;
                case 7:
                    Effect7();
                    break;
                case 8:
                    Effect8();
                    break;
            }
        }
        else if(!is_cor && is_effect)
        {
            // is_cor is cleared only by Effect5 to Effect8. While paused, StopTime is scheduled
            // again every frame; the first one to fire after one second resumes movement, and the
            // next line-effect call cancels the rest.
            Invoke("StopTime", 1);
        }


        // Escape in preview goes back through mainMng.led_back; in LED mode it leaves LED mode
        // like the close button. Both branches need led_mng's component to be active and enabled.
        if (Input.GetKeyDown(KeyCode.Escape) && is_led == false && led_mng.isActiveAndEnabled == true)
        {
            Debug.Log("111");
            main_mng.GetComponent<mainMng>().led_back();
        }
        else if(Input.GetKeyDown(KeyCode.Escape) && is_led == true && led_mng.isActiveAndEnabled == true)
        {
            Debug.Log("222");
            btn_led_x();
        }
    }

    

    //tab button
    public void btn_tab(string name)
    {
        // Shows one of the two tab panels and hides the other; any other name leaves both as they
        // are.
        if (name == "text_color")
        {
            tab_effect_play.SetActive(false);
            tab_text_color.SetActive(true);
        }
        else if (name == "effect_play")
        {
            tab_text_color.SetActive(false);
            tab_effect_play.SetActive(true);
        }
    }
    //expand btn
    public void btn_font_sel(string name)
    {
        // name is "right", "left" or "load". The arrows step font_sel_num within 1 to sel_max_size
        // and put the chosen font on all four Text objects; at either end they change nothing.
        if (name == "right")
        {
            if(font_sel_num < sel_max_size)
            {
                font_sel_num++;
                text.font = font_sel[font_sel_num - 1];
                text1.font = font_sel[font_sel_num - 1];
                text2.font = font_sel[font_sel_num - 1];
                text3.font = font_sel[font_sel_num - 1];
            }
        }

        if (name=="left")
        {
            if (font_sel_num > 1)
            {
                font_sel_num--;
                text.font = font_sel[font_sel_num - 1];
                text1.font = font_sel[font_sel_num - 1];
                text2.font = font_sel[font_sel_num - 1];
                text3.font = font_sel[font_sel_num - 1];
            }
        }

        // Finds the stored font by comparing each font's ToString name with LED.Instance.font. The
        // last match wins, and with no match the counter keeps its old value.
        if(name == "load")
        {
            for(int i=0; i < font_sel.Length; i++)
            {
                if (LED.Instance.font == font_sel[i].ToString())
                {
                    text.font = font_sel[i];
                    text1.font = font_sel[i];
                    text2.font = font_sel[i];
                    text3.font = font_sel[i];
                    font_sel_num = i + 1;
                }
            }
        }

        // Runs for every name, unknown ones included: the label and LED.Instance.font are
        // rewritten from the current counter, so the stored name becomes the name of an entry of
        // font_sel.
        sel_text.text = font_sel_num.ToString();
        LED.Instance.font = font_sel[font_sel_num - 1].ToString();
    }
    /// <summary>
    /// Steps the size between 1 and 9 with "right" and "left", or restores the stored step with
    /// "load", then applies size[font_size - 1] to all four Text objects and stores the step.
    /// Example: step 5 gives size[4] = 200, and one "right" gives 225.
    /// </summary>
    public void btn_font_size(string name)
    {
        if (name == "right")
        {
            if (font_size < 9)
            {
                font_size++;
            }
        }

        if (name == "left")
        {
            if (font_size > 1)
            {
                font_size--;
            }
        }

        if (name == "load")
        {
            // LED.Instance.font_size must lie in 1 to 9 because it indexes size directly; the
            // shared lines below apply the same value again.
            text.fontSize = size[LED.Instance.font_size-1];
            text1.fontSize = size[LED.Instance.font_size-1];
            text2.fontSize = size[LED.Instance.font_size-1];
            text3.fontSize = size[LED.Instance.font_size-1];
            font_size = LED.Instance.font_size;
        }

        size_text.text = font_size.ToString();
        
        text.fontSize = size[font_size-1];
        text1.fontSize = size[font_size - 1];
        text2.fontSize = size[font_size - 1];
        text3.fontSize = size[font_size - 1];

        LED.Instance.font_size = font_size;
    }

    //popup
    public void btn_popup(string name)
    {
        // Opens the matching color or style popup; names it does not know do nothing.
        if(name=="text")
        {
            popup_text.SetActive(true);
        }
        else if (name == "bg")
        {
            popup_bg.SetActive(true);
        }
        else if (name == "frame")
        {
            popup_frame.SetActive(true);
        }
        else if (name == "shape")
        {
            popup_shape.SetActive(true);
        }
    }
    public void btn_popup_ok(string name)
    {
        // Closes the popup named by name; "load" matches but changes nothing.
        if (name == "text")
        {
            popup_text.SetActive(false);
        }
        else if (name == "bg")
        {
            popup_bg.SetActive(false);
        }
        else if (name == "frame")
        {
            popup_frame.SetActive(false);
        }
        else if (name == "shape")
        {
            popup_shape.SetActive(false);
        }
        else if(name=="skin")
        {
            popup_skin.SetActive(false);
        }
        else if(name=="load")
        {

        }
    }

    /// <summary>
    /// Highlights the tapped text color button, stores num and paints the four lines and text_img.
    /// A tap on the number already selected is ignored. num must be a palette index 0 to 28 with a
    /// matching btnN child.
    /// </summary>
    public void btn_text_color(int num)
    {
        if(prev_text_btn != num)
        {
            // The previous button gets its plain sprite color_N and the new one the selected
            // variant color_N_s, both loaded from Resources.
            Image prev = GameObject.Find("Canvas_popup").transform.FindChild("popup_text/bg/btn" + prev_text_btn).GetComponent<Image>();
            Image now = GameObject.Find("Canvas_popup").transform.FindChild("popup_text/bg/btn" + num).GetComponent<Image>();
            prev.sprite = Resources.Load<Sprite>("text_bg/color_" + prev_text_btn);
            now.sprite = Resources.Load<Sprite>("text_bg/color_" + num+ "_s");
            LED.Instance.text_color = num;
            text.color = color[num];
            text1.color = color[num];
            text2.color = color[num];
            text3.color = color[num];
            text_img.color = color[num];
            prev_text_btn = num;

            // Turning reverse off and on again cancels the swap timer, repaints from the newly
            // stored indices and restarts swapping, so the cycle uses the new color instead of the
            // colors it was swapping before.
            if (LED.Instance.is_reverse == true)//flag
            {
                btn_reverse("reverse");
                btn_reverse("reverse");
            }
        }
    }
    /// <summary>
    /// Same flow as btn_text_color for the background: highlight, store, paint led_bg and bg_img,
    /// and restart reverse if it is running.
    /// </summary>
    public void btn_bg_color(int num)
    {
        if (prev_bg_btn != num)
        {
            Image prev = GameObject.Find("Canvas_popup").transform.FindChild("popup_bg/bg/btn" + prev_bg_btn).GetComponent<Image>();
            Image now = GameObject.Find("Canvas_popup").transform.FindChild("popup_bg/bg/btn" + num).GetComponent<Image>();
            prev.sprite = Resources.Load<Sprite>("text_bg/color_" + prev_bg_btn);
            now.sprite = Resources.Load<Sprite>("text_bg/color_" + num + "_s");
            LED.Instance.bg_color = num;
            led_bg.color = color[num];
            bg_img.color = color[num];
            prev_bg_btn = num;

            if (LED.Instance.is_reverse == true)//flag
            {
                btn_reverse("reverse");
                btn_reverse("reverse");
            }
        }               
    }
    /// <summary>
    /// Number 28 hides both frame layers; any other number colors them from frame_color. Only
    /// frame_color1's length bounds the loop, so frame_color2 must have at least as many images.
    /// </summary>
    public void btn_frame_color(int num)
    {
        if (prev_frame_btn != num)
        {
            if(num ==28)
            {
                frame1.SetActive(false);
                frame2.SetActive(false);
            }
            else
            { 
                for (int i = 0; i < frame_color1.Length; i++)
                {
                    // Example: num 0 reads frame_color[0] and frame_color[29], both 0, so both
                    // layers get color[0].
                    frame_color1[i].color = color[frame_color[num]];
                    frame_color2[i].color = color[frame_color[num + 29]];
                }
                // shape1 is shown only while a shape is also selected (bg_shape is not 20),
                // matching the rule in btn_frame_shape.
                if (LED.Instance.bg_shape != 20)
                {
                    shape1.SetActive(true);
                }
                else
                {
                    shape1.SetActive(false);
                }
                frame1.SetActive(true);
                frame2.SetActive(true);
            }
            // The popup highlight and the stored number are updated for 28 as well, so "no frame"
            // is remembered like any other choice.
            Image prev = GameObject.Find("Canvas_popup").transform.FindChild("popup_frame/bg/btn" + prev_frame_btn).GetComponent<Image>();
            Image now = GameObject.Find("Canvas_popup").transform.FindChild("popup_frame/bg/btn" + num).GetComponent<Image>();
            prev.sprite = Resources.Load<Sprite>("frame/frame_color_" + prev_frame_btn);
            now.sprite = Resources.Load<Sprite>("frame/frame_color_" + num + "_s");
            LED.Instance.frame_color = num;
            prev_frame_btn = num;
            // frame_img previews the selection with the plain frame_color_N sprite.
            frame_img.sprite = Resources.Load<Sprite>("frame/frame_color_" + num.ToString());
        }
    }
    /// <summary>
    /// Number 20 hides both shape layers. Other shapes are one-based: num 1 picks
    /// frame_sprite_out[0] and frame_sprite_in[0] for every image of the two sets.
    /// </summary>
    public void btn_frame_shape(int num)
    {
        if(prev_shape_btn != num)
        {
            if(num==20)
            {
                shape1.SetActive(false);
                shape2.SetActive(false);
            }
            else
            {
                for (int i = 0; i < frame_shape1.Length; i++)
                {
                    frame_shape1[i].sprite = frame_sprite_out[num - 1];
                }
                for (int i = 0; i < frame_shape2.Length; i++)
                {
                    frame_shape2[i].sprite = frame_sprite_in[num - 1];
                }
                // shape1 stays hidden while the frame is off (frame color 28); shape2 shows
                // whenever a shape is selected.
                if (LED.Instance.frame_color == 28)
                {
                    shape1.SetActive(false);
                }
                else
                {
                    shape1.SetActive(true);
                }
                shape2.SetActive(true);
            }
            Image prev = GameObject.Find("Canvas_popup").transform.FindChild("popup_shape/bg/btn" + prev_shape_btn).GetComponent<Image>();
            Image now = GameObject.Find("Canvas_popup").transform.FindChild("popup_shape/bg/btn" + num).GetComponent<Image>();
            prev.sprite = Resources.Load<Sprite>("shape/shape_" + prev_shape_btn);
            now.sprite = Resources.Load<Sprite>("shape/shape_" + num + "_s");
            LED.Instance.bg_shape = num;
            prev_shape_btn = num;
            // shape_img previews the plain sprite of the chosen shape.
            shape_img.sprite = Resources.Load<Sprite>("shape/shape_" + num.ToString());
        }
    }
    /// <summary>
    /// Sets reverse to the given state. false cancels the swap timer, turns the icon off and
    /// repaints text and background from the stored indices; true cancels any earlier schedule
    /// before starting a new one, so only one Reverse timer runs.
    /// </summary>
    public void btn_reverse(bool temp)
    {
        if (temp == false)
        {
            CancelInvoke("Reverse");
            LED.Instance.is_reverse = false;
            GameObject.Find("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_reverse/reverse").GetComponent<Image>().sprite = effect_on_off[0];
            text.color = color[LED.Instance.text_color];
            text1.color = color[LED.Instance.text_color];
            text2.color = color[LED.Instance.text_color];
            text3.color = color[LED.Instance.text_color];
            led_bg.color = color[LED.Instance.bg_color];
        }
        else
        {
            CancelInvoke("Reverse");
            InvokeRepeating("Reverse", 0.0f, 0.5f);
            LED.Instance.is_reverse = true;
            GameObject.Find("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_reverse/reverse").GetComponent<Image>().sprite = effect_on_off[1];
        }
    }
    /// <summary>
    /// Toggle used by the reverse button: flips LED.Instance.is_reverse and starts or stops Reverse
    /// every 0.5 seconds. Any other string only logs the current colors.
    /// </summary>
    public void btn_reverse(string temp)
    {
        Debug.Log("text.color ? " + text.color);
        Debug.Log("bg.color ? " + led_bg.color);

        if (temp == "reverse")
        {
            if (LED.Instance.is_reverse == false)
            {
                // A delay of 0 swaps once at once. In this class the flag and the timer are
                // changed together, so false means no Reverse timer is scheduled.
                InvokeRepeating("Reverse", 0.0f, 0.5f);
                LED.Instance.is_reverse = true;
                GameObject.Find("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_reverse/reverse").GetComponent<Image>().sprite = effect_on_off[1];
            }
            else
            {
                // Stopping leaves the colors wherever the last swap put them, so they are reset
                // from the stored indices.
                CancelInvoke("Reverse");
                LED.Instance.is_reverse = false;
                GameObject.Find("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_reverse/reverse").GetComponent<Image>().sprite = effect_on_off[0];
                text.color = color[LED.Instance.text_color];
                text1.color = color[LED.Instance.text_color];
                text2.color = color[LED.Instance.text_color];
                text3.color = color[LED.Instance.text_color];
                led_bg.color = color[LED.Instance.bg_color];
            }
        }
    }
    /// <summary>
    /// Swaps text and background colors on each call; text1 to text3 copy the new text color so all
    /// lines stay in step. Example: white on black becomes black on white after one call and white
    /// on black after the next.
    /// </summary>
    void Reverse()
    {
        Color temp = text.color;
        text.color = led_bg.color;
        led_bg.color = temp;
        text1.color = text.color;
        text2.color = text.color;
        text3.color = text.color;
    }

    /// <summary>
    /// Follows the stored flag: if LED.Instance.is_frame_play is already true the FramePlay timer
    /// is cancelled and restarted and the icon set on, otherwise the timer is cancelled and the
    /// icon set off.
    /// </summary>
    public void btn_frameplay(bool temp)
    {
        if (LED.Instance.is_frame_play == true)
        {
            CancelInvoke("FramePlay");
            InvokeRepeating("FramePlay", 0.0f, 0.5f);
            LED.Instance.is_frame_play = true;
            GameObject.Find("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_frame/frame").GetComponent<Image>().sprite = effect_on_off[1];
        }
        else
        {
            CancelInvoke("FramePlay");
            LED.Instance.is_frame_play = false;
            GameObject.Find("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_frame/frame").GetComponent<Image>().sprite = effect_on_off[0];
        }
    }
    /// <summary>
    /// Toggle used by the frame-play button: flips the stored flag and starts or stops FramePlay
    /// every 0.5 seconds; other strings do nothing.
    /// </summary>
    public void btn_frameplay(string temp)
    {
        if (temp == "frameplay")
        {
            if (LED.Instance.is_frame_play == false)
            {
                InvokeRepeating("FramePlay", 0.0f, 0.5f);
                LED.Instance.is_frame_play = true;
                GameObject.Find("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_frame/frame").GetComponent<Image>().sprite = effect_on_off[1];
            }
            else
            {
                CancelInvoke("FramePlay");
                LED.Instance.is_frame_play = false;
                GameObject.Find("canvas_parents/Canvas/screen_led/2_effect_play/Effect/effect_frame/frame").GetComponent<Image>().sprite = effect_on_off[0];
            }
        }
    }

    /// <summary>
    /// Swaps the colors of the two frame layers, reading element 0 of each array as the current
    /// color. Both arrays must be non-empty, and every element gets the swapped pair, so images
    /// that differed become uniform.
    /// </summary>
    void FramePlay()
    {
        Color temp;
        Color color1 = frame_color1[0].color;
        Color color2 = frame_color2[0].color;

        temp = color1;
        color1 = color2;
        color2 = temp;

        for (int i = 0; i < frame_color1.Length; i++)
        {
            frame_color1[i].color = color1;
            frame_color2[i].color = color2;
        }
    }

    //효과
    public void btn_effect(int num)
    {
        // Handles a tap on effect button num, 1 to 8: the running effect again turns effects off,
        // a different one replaces it, and otherwise it starts. Icons use effect_spr[num - 1] for
        // off and effect_spr[num + 7] for on, so effect_spr needs 16 entries.
        Debug.Log("btn_effect");
        // Clearing is_stop lets the new or restarted line effect pause once at center.
        is_stop = false;
        // num 0 changes nothing except is_stop.
        if (num == 0)
        {
            Debug.Log("btn _effect ");
        }
        else if (is_effect && effect_now == num)
        {
            Debug.Log("effect 1");
            is_effect = false;
            effect_img[num - 1].sprite = effect_spr[num - 1];
            // effect_end puts the single line back at center and clears the stored effect number.
            effect_end();
        }
        else if (is_effect && effect_now != num)
        {
            Debug.Log("effect 2");
            // The previous icon is reset before the new one is lit. Example: switching from 2 to 5
            // sets effect_img[1] to effect_spr[1] and effect_img[4] to effect_spr[12].
            effect_prev = effect_now;
            effect_now = num;
            is_effect = true;
            effect_img[effect_prev - 1].sprite = effect_spr[effect_prev - 1];
            effect_img[num - 1].sprite = effect_spr[num + 7];
            // effect_num must be stored before DivideText, which reads it to choose between the
            // single-line and the multi-line layout.
            LED.Instance.effect_num = effect_now;
            DivideText();
        }
        else
        {
            Debug.Log("effect 3");
            effect_now = num;
            is_effect = true;
            effect_img[num-1].sprite = effect_spr[num+7];
            LED.Instance.effect_num = effect_now;
            DivideText();
        }
    }

    /// <summary>
    /// Restores effect state from a stored number: 0 resets all eight icons and calls effect_end; 1
    /// to 8 starts that effect as a fresh tap would.
    /// </summary>
    public void load_effect(int num)
    {
        if (num == 0)
        {
            is_effect = false;
            for (int i = 0; i < 8; i++)
            {
                effect_img[i].sprite = effect_spr[i];
            }
            effect_end();
        }

        else if (num != 0)
        {
            // Only while an effect runs is effect_now's icon lit, so only then is it reset.
            if (is_effect)
                effect_img[effect_now - 1].sprite = effect_spr[effect_now - 1];
            effect_now = num;
            is_effect = true;
            effect_img[num-1].sprite = effect_spr[num+7];
            LED.Instance.effect_num = effect_now;

            DivideText();

        }

    }

    /// <summary>
    /// Scrolls the single line left by movespeed * 4 units per frame. get_width is the larger of
    /// the screen width and the text width, so long text leaves fully before wrapping; it then
    /// restarts at Screen.width plus half the text width. Example: screen 1280, text 600 wide,
    /// speed 3: steps of 12 until x reaches -1280, then a jump to 1580.
    /// </summary>
    void Effect1()
    {
        float get_width;
        if (Screen.width>text.preferredWidth)
        {
            get_width = Screen.width;
        }
        else
        {
            get_width = text.preferredWidth;
        }

        if (text.transform.localPosition.x > get_width * -1)
        {
            float move_pos = movespeed * -4;
            text.transform.Translate(move_pos, 0, 0);
        }
        else
        {
            text.transform.localPosition = new Vector3(Screen.width + (text.preferredWidth / 2), 0, 0);
        }
    }
    /// <summary>
    /// Mirror of Effect1 moving right: once x reaches get_width the line jumps to minus
    /// (Screen.width + half the text width).
    /// </summary>
    void Effect2()
    {
        float get_width;
        if (Screen.width > text.preferredWidth)
        {
            get_width = Screen.width;
        }
        else
        {
            get_width = text.preferredWidth;
        }

        if (text.transform.localPosition.x < get_width)                                                                                   //텍스트의 가로 길이 너비보다 텍스트의 시작 x위치가 작을때
        {
            float move_pos = movespeed * 4;
            text.transform.Translate(move_pos, 0, 0);
        }
        else
        {
            text.transform.localPosition = new Vector3(((Screen.width + text.preferredWidth / 2) * -1), 0, 0);
        }
    }

    /// <summary>
    /// Maps the speed step to a blink interval in seconds: 1 to 2, 2 to 1, 3 to 0.5, 4 to 0.25, 5
    /// to 0.1. Any other value gives 0, which makes the blink fire on every frame.
    /// </summary>
    float set_movespeed(int i)
    {
        float result = 0;

        switch (i)
        {
            case 1:
                result = 2;
                break;
            case 2:
                result = 1f;
                break;
            case 3:
                result = 0.5f;
                break;
            case 4:
                result = 0.25f;
                break;
            case 5:
                result = 0.1f;
                break;
        }

        return result;
    }

    /// <summary>
    /// Jumps the single line between x = -50 and x = 50 each time time exceeds the interval, then
    /// resets time. Example: at speed 3 it toggles every 0.5 s; x at 0 or more goes to -50, x below
    /// 0 goes to 50.
    /// </summary>
    void Effect3()
    {
        int distance = 50;
        float getspeed = set_movespeed(movespeed);

        if (time > getspeed)
        {
            if (text.transform.localPosition.x >= 0)
            {
                text.transform.localPosition = new Vector3((distance * -1), 0, 0);
            }
            else
            {
                text.transform.localPosition = new Vector3(distance, 0, 0);
            }
            time = 0;
        }
    }
    /// <summary>
    /// Same as Effect3 on the y axis, with distance 40.
    /// </summary>
    void Effect4()
    {
        int distance = 40;
        float getspeed = set_movespeed(movespeed);

        if (time > getspeed)
        {
            if (text.transform.localPosition.y >= 0)
            {
                text.transform.localPosition = new Vector3(0, (distance * -1), 0);
            }
            else
            {
                text.transform.localPosition = new Vector3(0, distance, 0);
            }
            time = 0;
        }
    }

    /// <summary>
    /// Scrolls the line objects left and pauses each one at center. When a line's x drops below 100
    /// and is_stop is false it snaps to 0, the others are placed at multiples of width, and is_cor
    /// is cleared so Update waits one second for StopTime. After the pause is_stop is true, so the
    /// centered line moves on until a line wraps past -width, which clears is_stop for the next
    /// line.
    /// </summary>
    void Effect5()
    {
        // Any StopTime still pending from the pause is cancelled so it cannot set is_stop later,
        // after a wrap has cleared it.
        if (IsInvoking("StopTime"))
            CancelInvoke("StopTime");

        switch (LED.Instance.line)
        {
            case 1:
                // Single line: wraps from below -width (-1280) to +width (1280).
                if (text1.transform.localPosition.x < width * -1)                                                                                   //텍스트의 가로 길이 너비보다 텍스트의 시작 x위치가 작을때
                {
                    is_stop = false;
                    text1.transform.localPosition = new Vector3(width, 0, 1);
                }
                else
                {
                    if(is_stop == false)
                    {
                        // x < 100 also holds for negative x, so without is_stop set after the
                        // pause the line would snap back to center on every frame.
                        if(text1.transform.localPosition.x<100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate((movespeed * -4), 0, 0);
                }
                break;
            case 2:
                if (text1.transform.localPosition.x < width * -1)                                                                                   //텍스트의 가로 길이 너비보다 텍스트의 시작 x위치가 작을때
                {
                    is_stop = false;
                    // Two lines: the one that passed -width is placed one width to the right of
                    // the other, keeping them 1280 apart.
                    text1.transform.localPosition = new Vector3((text2.transform.localPosition.x + width), 0, 0);
                }
                else if (text2.transform.localPosition.x < width * -1)                                                                                   //텍스트의 가로 길이 너비보다 텍스트의 시작 x위치가 작을때
                {
                    is_stop = false;
                    text2.transform.localPosition = new Vector3((text1.transform.localPosition.x + width), 0, 0);
                }
                else
                {
                    if (is_stop == false)
                    {
                        // Whichever line first drops below 100 is centered and the other is set
                        // one width to its right, so each pause starts from the same layout.
                        if (text1.transform.localPosition.x < 100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            text2.transform.localPosition = new Vector3(width, 0, 0);
                            is_cor = false;
                            return;
                        }
                    }
                    if (is_stop == false)
                    {
                        if (text2.transform.localPosition.x < 100)
                        {
                            text1.transform.localPosition = new Vector3(width, 0, 0);
                            text2.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate((movespeed * -4), 0, 0);
                    text2.transform.Translate((movespeed * -4), 0, 0);
                }
                break;
            case 3:
                if (text1.transform.localPosition.x < width * -1)                                                                                   //텍스트의 가로 길이 너비보다 텍스트의 시작 x위치가 작을때
                {

                    is_stop = false;
                    // Three lines: a wrapped line goes to 2 * width, behind the other two, which
                    // stay one width apart.
                    text1.transform.localPosition = new Vector3((width * 2), 0, 0);
                }
                else if (text2.transform.localPosition.x < width * -1)                                                                                   //텍스트의 가로 길이 너비보다 텍스트의 시작 x위치가 작을때
                {
                    is_stop = false;
                    text2.transform.localPosition = new Vector3((width * 2), 0, 0);
                }
                else if (text3.transform.localPosition.x < width * -1)                                                                                   //텍스트의 가로 길이 너비보다 텍스트의 시작 x위치가 작을때
                {
                    is_stop = false;
                    text3.transform.localPosition = new Vector3((width * 2), 0, 0);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.x < 100)
                        {
                            // Each pause branch places all three lines one width apart, starting
                            // from the line that reached center.
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            text2.transform.localPosition = new Vector3(width, 0, 0);
                            text3.transform.localPosition = new Vector3(width * 2, 0, 0);
                            is_cor = false;
                            return;
                        }
                    }
                    if (is_stop == false)
                    {
                        if (text2.transform.localPosition.x < 100)
                        {
                            text1.transform.localPosition = new Vector3((width * 2), 0, 0);
                            text2.transform.localPosition = new Vector3(0, 0, 1);
                            text3.transform.localPosition = new Vector3(width, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    if (is_stop == false)
                    {
                        if (text3.transform.localPosition.x < 100)
                        {
                            text1.transform.localPosition = new Vector3(width, 0, 0);
                            text2.transform.localPosition = new Vector3((width * 2), 0, 1);
                            text3.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate((movespeed * -4), 0, 0);
                    text2.transform.Translate((movespeed * -4), 0, 0);
                    text3.transform.Translate((movespeed * -4), 0, 0);
                }
                break;
        }
    }
    /// <summary>
    /// Mirror of Effect5 moving right: lines wrap from beyond +width to negative offsets and pause
    /// when x rises above -100.
    /// </summary>
    void Effect6()
    {
        if (IsInvoking("StopTime"))
            CancelInvoke("StopTime");

        switch (LED.Instance.line)
        {
            case 1:
                if (text1.transform.localPosition.x > width)
                {
                    is_stop = false;
                    text1.transform.localPosition = new Vector3((width * -1), 0, 1);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.x > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate((movespeed * 4), 0, 0);
                }
                break;
            case 2:
                if (text1.transform.localPosition.x > width)
                {
                    is_stop = false;
                    // The wrapped line is placed one width left of the other line.
                    text1.transform.localPosition = new Vector3((text2.transform.localPosition.x - width), 0, 0);
                }
                else if (text2.transform.localPosition.x > width)
                {
                    is_stop = false;
                    text2.transform.localPosition = new Vector3((text1.transform.localPosition.x - width), 0, 0);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.x > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            text2.transform.localPosition = new Vector3((width * -1), 0, 0);
                            is_cor = false;
                            return;
                        }
                    }
                    if (is_stop == false)
                    {
                        if (text2.transform.localPosition.x > -100)
                        {
                            text1.transform.localPosition = new Vector3((width * -1), 0, 0);
                            text2.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate((movespeed * 4), 0, 0);
                    text2.transform.Translate((movespeed * 4), 0, 0);
                }
                break;
            case 3:
                if (text1.transform.localPosition.x > width)
                {
                    is_stop = false;
                    // A wrapped line goes to -2 * width, behind the two still on their way.
                    text1.transform.localPosition = new Vector3((width * -2), 0, 0);
                }
                else if (text2.transform.localPosition.x > width)
                {
                    is_stop = false;
                    text2.transform.localPosition = new Vector3((width * -2), 0, 0);
                }
                else if (text3.transform.localPosition.x > width)
                {
                    is_stop = false;
                    text3.transform.localPosition = new Vector3((width * -2), 0, 0);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.x > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            text2.transform.localPosition = new Vector3((width * -1), 0, 0);
                            text3.transform.localPosition = new Vector3((width * -2), 0, 0);
                            is_cor = false;
                            return;
                        }
                    }
                    if (is_stop == false)
                    {
                        if (text2.transform.localPosition.x > -100)
                        {
                            text1.transform.localPosition = new Vector3((width * -2), 0, 0);
                            text2.transform.localPosition = new Vector3(0, 0, 1);
                            text3.transform.localPosition = new Vector3((width * -1), 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    if (is_stop == false)
                    {
                        if (text3.transform.localPosition.x > -100)
                        {
                            text1.transform.localPosition = new Vector3((width * -1), 0, 0);
                            text2.transform.localPosition = new Vector3((width * -2), 0, 1);
                            text3.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate((movespeed * 4), 0, 0);
                    text2.transform.Translate((movespeed * 4), 0, 0);
                    text3.transform.Translate((movespeed * 4), 0, 0);
                }
                break;
        }
    }

    /// <summary>
    /// Vertical form of Effect5 moving up by movespeed * 4 per frame using height (720): lines wrap
    /// from above height to below and pause when y rises above -100.
    /// </summary>
    void Effect7()
    {
        if (IsInvoking("StopTime"))
            CancelInvoke("StopTime");

        
        switch (LED.Instance.line)
        {
            case 1:
                if (text1.transform.localPosition.y > height)                                                                                   //텍스트의 가로 길이 높이보다 텍스트의 시작 y위치가 큰을때
                {
                    is_stop = false;
                    text1.transform.localPosition = new Vector3(0, (height * -1), 1);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.y > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate(0, (movespeed * 4), 0);
                }
                break;
            case 2:
                if (text1.transform.localPosition.y > height)
                {
                    is_stop = false;
                    // The wrapped line is placed one height below the other line.
                    text1.transform.localPosition = new Vector3(0, (text2.transform.localPosition.y - height), 0);
                }
                else if (text2.transform.localPosition.y > height)
                {
                    is_stop = false;
                    text2.transform.localPosition = new Vector3(0, (text1.transform.localPosition.y - height), 0);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.y > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            text2.transform.localPosition = new Vector3(0, (height * -1), 0);
                            is_cor = false;
                            return;
                        }
                    }
                    if (is_stop == false)
                    {
                        if (text2.transform.localPosition.y > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, (height * -1), 0);
                            text2.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate(0, (movespeed * 4), 0);
                    text2.transform.Translate(0, (movespeed * 4), 0);
                }
                break;
            case 3:
                if (text1.transform.localPosition.y > height)
                {
                    is_stop = false;
                    text1.transform.localPosition = new Vector3(0, (height * -2), 0);
                }
                else if (text2.transform.localPosition.y > height)
                {
                    is_stop = false;
                    text2.transform.localPosition = new Vector3(0, (height * -2), 0);
                }
                else if (text3.transform.localPosition.y > height)
                {
                    is_stop = false;
                    text3.transform.localPosition = new Vector3(0, (height * -2), 0);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.y > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            text2.transform.localPosition = new Vector3(0, (height * -1), 0);
                            text3.transform.localPosition = new Vector3(0, (height * -2), 0);
                            is_cor = false;
                            return;
                        }
                    }
                    if (is_stop == false)
                    {
                        if (text2.transform.localPosition.y > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, (height * -2), 0);
                            text2.transform.localPosition = new Vector3(0, 0, 1);
                            text3.transform.localPosition = new Vector3(0, (height * -1), 1);
                            is_cor = false;
                            return;
                        }
                    }

                    if (is_stop == false)
                    {
                        if (text3.transform.localPosition.y > -100)
                        {
                            text1.transform.localPosition = new Vector3(0, (height * -1), 0);
                            text2.transform.localPosition = new Vector3(0, (height * -2), 1);
                            text3.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate(0, (movespeed * 4), 0);
                    text2.transform.Translate(0, (movespeed * 4), 0);
                    text3.transform.Translate(0, (movespeed * 4), 0);
                }
                break;
        }
    }

    /// <summary>
    /// Vertical form moving down: lines wrap from below -height to above and pause when y falls
    /// below 100.
    /// </summary>
    void Effect8()
    {
        if (IsInvoking("StopTime"))
            CancelInvoke("StopTime");

        
        switch (LED.Instance.line)
        {
            case 1:
                if (text1.transform.localPosition.y < height * -1)
                {
                    is_stop = false;
                    text1.transform.localPosition = new Vector3(0, height, 1);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.y < 100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }

                    text1.transform.Translate(0, (movespeed * -4), 0);
                }
                break;
            case 2:
                if (text1.transform.localPosition.y < height * -1)
                {
                    is_stop = false;
                    // The wrapped line is placed one height above the other line.
                    text1.transform.localPosition = new Vector3(0, (text2.transform.localPosition.y + height), 0);
                }
                else if (text2.transform.localPosition.y < height * -1)
                {
                    is_stop = false;
                    text2.transform.localPosition = new Vector3(0, (text1.transform.localPosition.y + height), 0);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.y < 100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            text2.transform.localPosition = new Vector3(0, height, 0);
                            is_cor = false;
                            return;
                        }
                    }

                    if (is_stop == false)
                    {
                        if (text2.transform.localPosition.y < 100)
                        {
                            text1.transform.localPosition = new Vector3(0, (height), 0);
                            text2.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate(0, (movespeed * -4), 0);
                    text2.transform.Translate(0, (movespeed * -4), 0);
                }
                break;
            case 3:
                if (text1.transform.localPosition.y < height * -1)
                {
                    is_stop = false;
                    text1.transform.localPosition = new Vector3(0, (height * 2), 0);
                }
                else if (text2.transform.localPosition.y < height * -1)
                {
                    is_stop = false;
                    text2.transform.localPosition = new Vector3(0, (height * 2), 0);
                }
                else if (text3.transform.localPosition.y < height * -1)
                {
                    is_stop = false;
                    text3.transform.localPosition = new Vector3(0, (height * 2), 0);
                }
                else
                {
                    if (is_stop == false)
                    {
                        if (text1.transform.localPosition.y < 100)
                        {
                            text1.transform.localPosition = new Vector3(0, 0, 1);
                            text2.transform.localPosition = new Vector3(0, height, 0);
                            text3.transform.localPosition = new Vector3(0, (height * 2), 0);
                            is_cor = false;
                            return;
                        }
                    }

                    if (is_stop == false)
                    {
                        if (text2.transform.localPosition.y < 100)
                        {
                            text1.transform.localPosition = new Vector3(0, (height * 2), 0);
                            text2.transform.localPosition = new Vector3(0, 0, 1);
                            text3.transform.localPosition = new Vector3(0, (height), 1);
                            is_cor = false;
                            return;
                        }
                    }

                    if (is_stop == false)
                    {
                        if (text3.transform.localPosition.y < 100)
                        {
                            text1.transform.localPosition = new Vector3(0, (height), 0);
                            text2.transform.localPosition = new Vector3(0, (height * 2), 1);
                            text3.transform.localPosition = new Vector3(0, 0, 1);
                            is_cor = false;
                            return;
                        }
                    }
                    text1.transform.Translate(0, (movespeed * -4), 0);
                    text2.transform.Translate(0, (movespeed * -4), 0);
                    text3.transform.Translate(0, (movespeed * -4), 0);
                }
                break;
        }
    }

    /// <summary>
    /// Returns to the single static line. If the line effects had hidden text, it is shown again
    /// and text1 to text3 are hidden; in either case text is recentered and the stored effect
    /// number cleared.
    /// </summary>
    void effect_end()
    {
        if(text.IsActive() == false)
        {
            text.gameObject.SetActive(true);
            text1.gameObject.SetActive(false);
            text2.gameObject.SetActive(false);
            text3.gameObject.SetActive(false);
        }

        text.transform.localPosition = new Vector3(0, 0, 0);
        LED.Instance.effect_num = 0;
    }

    /// <summary>
    /// Prepares the Text objects for LED.Instance.effect_num. Below 5 only the centered text is
    /// shown; from 5 up, text1 to text LED.Instance.line are shown and all three are placed off
    /// screen on the side they will come in from. Example for effect 5: x = 1280, 2560 and 3840.
    /// </summary>
    public void DivideText()
    {
        Debug.Log("dividetext");
        // text is hidden first; in the multi-line branch it stays hidden.
        text.gameObject.SetActive(false);
        // Clearing is_stop lets the first line to arrive pause at center.
        is_stop = false;

        if (LED.Instance.effect_num < 5)
        {
            text.transform.localPosition = new Vector2(0, 0);

            text1.gameObject.SetActive(false);
            text2.gameObject.SetActive(false);
            text3.gameObject.SetActive(false);

            text.gameObject.SetActive(true);
        }

        else
        {
            // LED.Instance.line picks how many of text1 to text3 are shown; values other than 1 to
            // 3 show none.
            switch (LED.Instance.line)
            {
                case 1:
                    text1.gameObject.SetActive(true);
                    break;
                case 2:
                    text1.gameObject.SetActive(true);
                    text2.gameObject.SetActive(true);
                    break;
                case 3:
                    text1.gameObject.SetActive(true);
                    text2.gameObject.SetActive(true);
                    text3.gameObject.SetActive(true);
                    break;
            }

            // Each line is placed one further width or height away, so the lines come in one after
            // another.
            switch (LED.Instance.effect_num)
            {
                case 5:
                    text1.transform.localPosition = new Vector3(width, 0, 1);
                    text2.transform.localPosition = new Vector3(width * 2, 0, 1);
                    text3.transform.localPosition = new Vector3(width * 3, 0, 1);
                    break;
                case 6:
                    text1.transform.localPosition = new Vector3(width * -1, 0, 1);
                    text2.transform.localPosition = new Vector3(width * -2, 0, 1);
                    text3.transform.localPosition = new Vector3(width * -3, 0, 1);

                    break;
                case 7:
                    text1.transform.localPosition = new Vector3(0, height * -1, 1);
                    text2.transform.localPosition = new Vector3(0, height * -2, 1);
                    text3.transform.localPosition = new Vector3(0, height * -3, 1);
                    break;
                case 8:
                    text1.transform.localPosition = new Vector3(0, height, 1);
                    text2.transform.localPosition = new Vector3(0, height * 2, 1);
                    text3.transform.localPosition = new Vector3(0, height*3, 1);
                    break;
                default:
                    break;
            }
        }
        Debug.Log(" ?? " + text1.transform.localPosition.x);
    }

    /// <summary>
    /// Called through Invoke one second after a line effect pauses: resumes dispatch and marks the
    /// centered line as already stopped so it moves on.
    /// </summary>
    void StopTime()
    {
        is_cor = true;
        is_stop = true;
    }

    /// <summary>
    /// Shows or hides led_x on each call, but only in LED mode.
    /// </summary>
    public void btn_ledbg()
    {
        if (is_led == true)
        {
            if (led_x.IsActive() == true)
            {
                led_x.gameObject.SetActive(false);
            }
            else
            {
                led_x.gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Enters LED mode: sets is_led so Escape and btn_ledbg act on it, switches the camera and
    /// hides the ad banner.
    /// </summary>
    public void Play()
    {
        is_led = true;
        camera_mng.SetCamera_Led();
        Admob_mng.Admob_Hide();

    }

    /// <summary>
    /// Leaves LED mode: undoes Play's camera and ad changes and hides led_x.
    /// </summary>
    public void btn_led_x()
    {
        is_led = false;
        led_x.gameObject.SetActive(false);
        camera_mng.SetCamera_Preview();
        Admob_mng.Admob_Show();

    }

    /// <summary>
    /// Steps movespeed within 1 to 5 and updates its label only when the value changes; the new
    /// step takes effect on the next frame's movement or blink interval.
    /// </summary>
    public void btn_speed(bool is_plus)
    {
        //true -> plus
        //false -> minus
        if (is_plus == true)
        {
            if (movespeed < 5)
            {
                movespeed++;
                movespeed_text.text = movespeed.ToString();
            }
        }
        else
        {
            if (movespeed > 1)
            {
                movespeed--;
                movespeed_text.text = movespeed.ToString();
            }
        }
    }
}
