/*
 * Localises the baked-text artwork of every menu, the LED editor, the popups and the glow-stick
 * screen once at startup. Start picks an index, 0 when the device language is Korean and 1
 * otherwise. It then gives each Image field the sprite at that index from its paired array.
 * Nothing reads the index again, so a language change while running is not picked up until the
 * next start. Every listed Image and array must be assigned in the inspector, and each array needs
 * at least two entries. Otherwise Start throws at that assignment, and every later image keeps its
 * default sprite.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields come in pairs: an Image in the scene and a Sprite array holding one version of its
/// artwork per language.
/// </summary>
public class UIMng : MonoBehaviour {

	public Image main_title;
	public Image main_btn1;
	public Image main_btn2;
	public Image main_btn3;

	/// <summary>
	/// Index 0 of each array is the Korean artwork and index 1 the other one, matching the values
	/// Start gives ui_num.
	/// </summary>
	public Sprite[] main_title_spr;
	public Sprite[] main_btn1_spr;
	public Sprite[] main_btn2_spr;
	public Sprite[] main_btn3_spr;

	//****led*****

	public Image save;
	public Image load;
	public Image play;
	public Image led_text_color;
	public Image led_text_color_font;
	public Image led_text_color_size;
	public Image led_text_color_speed;
	public Image led_text_color_text;
	public Image led_text_color_bg;
	public Image led_text_color_frame;
	public Image led_text_color_skin;
	public Image led_effect_play;
	public Image led_effect_play_shape;
	public Image led_effect_play_reverse;
	public Image led_effect_play_frame;
	public Image led_text_tab1;
	public Image led_text_tab2;
	public Image led_effect_tab1;
	public Image led_effect_tab2;

	public Sprite[] save_spr;
	public Sprite[] load_spr;
	public Sprite[] play_spr;
	public Sprite[] led_text_color_spr;
	public Sprite[] led_text_color_font_spr;
	public Sprite[] led_text_color_size_spr;
	public Sprite[] led_text_color_speed_spr;
	public Sprite[] led_text_color_text_spr;
	public Sprite[] led_text_color_bg_spr;
	public Sprite[] led_text_color_frame_spr;
	public Sprite[] led_text_color_skin_spr;
	public Sprite[] led_effect_play_spr;
	public Sprite[] led_effect_play_shape_spr;
	public Sprite[] led_effect_play_blink_spr;
	public Sprite[] led_effect_play_reverse_spr;
	public Sprite[] led_effect_play_frame_spr;
	public Sprite[] led_text_tab1_spr;
	public Sprite[] led_text_tab2_spr;
	public Sprite[] led_effect_tab1_spr;
	public Sprite[] led_effect_tab2_spr;

	//*****popup_save_load*****

	public Image save_script;
	public Image save_ok;
	public Image save_cancel;


	public Sprite[] save_script_spr;
	public Sprite[] save_ok_spr;
	public Sprite[] save_cancel_spr;

	public Image load_ok;
	public Sprite[] load_ok_spr;

	//popup text

	public Image popup_text_script;
	public Image popup_text_ok;

	public Sprite[] popup_text_script_spr;
	public Sprite[] popup_text_ok_spr;

	//popup bg

	public Image popup_bg_script;
	public Image popup_bg_ok;

	public Sprite[] popup_bg_script_spr;
	public Sprite[] popup_bg_ok_spr;

	//popup frame
	public Image popup_frame_script;
	public Image popup_frame_ok;

	public Sprite[] popup_frame_script_spr;
	public Sprite[] popup_frame_ok_spr;

	//popup exit
	public Image popup_exit_ok;
	public Image popup_exit_cancel;
	public Image popup_exit_script;

	public Sprite[] popup_exit_ok_spr;
	public Sprite[] popup_exit_cancel_spr;
	public Sprite[] popup_exit_script_spr;

	//*****stick*****
	public Image stick_bg;
	public Image stick_blink;
	public Image stick_speed;

	public Sprite[] stick_bg_spr;
	public Sprite[] stick_blink_spr;
	public Sprite[] stick_speed_spr;

	/// <summary>
	/// Language index shared by every sprite lookup in Start; it is only ever 0 or 1.
	/// </summary>
	int ui_num;

	void Start () {
		// Only an exact Korean system language gives 0; every other language, including Unknown,
		// falls to 1.
		if (Application.systemLanguage == SystemLanguage.Korean) {
			ui_num = 0;


		} else {
			ui_num = 1;
		}

		//******mainMng*******
		main_title.sprite = main_title_spr [ui_num];
		main_btn1.sprite = main_btn1_spr [ui_num];
		main_btn2.sprite = main_btn2_spr [ui_num];
		main_btn3.sprite = main_btn3_spr [ui_num];

		//*******ledMng*******

		//led
		save.sprite = save_spr[ui_num];
		load.sprite = load_spr[ui_num];
		play.sprite = play_spr[ui_num];


		//led_text_tab
		led_text_color.sprite = led_text_color_spr[ui_num];
		led_text_color_font.sprite = led_text_color_font_spr[ui_num];
		led_text_color_size.sprite = led_text_color_size_spr[ui_num];
		led_text_color_speed.sprite = led_text_color_speed_spr[ui_num];
		led_text_color_text.sprite = led_text_color_text_spr[ui_num];
		led_text_color_bg.sprite = led_text_color_bg_spr[ui_num];
		led_text_color_frame.sprite = led_text_color_frame_spr[ui_num];
		led_text_color_skin.sprite = led_text_color_skin_spr[ui_num];

		//led_effect_tab
		led_effect_play.sprite = led_effect_play_spr[ui_num];
		led_effect_play_shape.sprite = led_effect_play_shape_spr[ui_num];
		led_effect_play_reverse.sprite = led_effect_play_reverse_spr[ui_num];
		led_effect_play_frame.sprite = led_effect_play_frame_spr[ui_num];

		//led_tab
		led_text_tab1.sprite = led_text_tab1_spr[ui_num];
		led_text_tab2.sprite = led_text_tab2_spr[ui_num];
		led_effect_tab1.sprite = led_effect_tab1_spr[ui_num];
		led_effect_tab2.sprite = led_effect_tab2_spr[ui_num];

		//*******popup********

		//popup_save_load
		save_script.sprite = save_script_spr[ui_num];
		save_ok.sprite = save_ok_spr[ui_num];
		save_cancel.sprite = save_cancel_spr [ui_num];

		load_ok.sprite = load_ok_spr[ui_num];


		//popup_text 
		popup_text_script.sprite = popup_text_script_spr[ui_num];
		popup_text_ok.sprite = popup_text_ok_spr[ui_num];

		//popup_bg
		popup_bg_script.sprite = popup_bg_script_spr[ui_num];
		popup_bg_ok.sprite = popup_bg_ok_spr[ui_num];

		//popup_frame
		popup_frame_script.sprite = popup_frame_script_spr[ui_num];
		popup_frame_ok.sprite = popup_frame_ok_spr[ui_num];

		//popup_exit
		popup_exit_ok.sprite = popup_exit_ok_spr[ui_num];
		popup_exit_cancel.sprite = popup_exit_cancel_spr[ui_num];
		popup_exit_script.sprite = popup_exit_script_spr[ui_num];

		//*******stickMng********
		stick_bg.sprite = stick_bg_spr[ui_num];
		stick_blink.sprite = stick_blink_spr[ui_num];
		stick_speed.sprite = stick_speed_spr[ui_num];
	
	}

}
