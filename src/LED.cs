/// <summary>
/// Keeps one lazily created settings object whose public fields callers read and write directly, so
/// a change made through Instance is seen by every other user of it.
/// </summary>
[UnityEngine.SerializeField]
class LED {
	public string led_text;
	public string led_text1;
	public string led_text2;
	public string led_text3;
	public int text_color;
	public int font_size;
	public int line;
	public string font;
	public int bg_color;
	public int frame_color;
	public int bg_shape;
	public bool is_reverse;
	public bool is_blink;
	public bool is_frame_play;
	public int effect_num;
	public string skin;

	/// <summary>
	/// Stays null until Instance is first read; from then on every read returns this same object.
	/// </summary>
	static LED instance = null;
	private LED(){
		//インスタンス変数初期化
		led_text = "Message01";
		led_text1 = "Message01";
		led_text2 = "Message02";
		led_text3 = "Message03";
		text_color = 19;
		font_size = 5;
		line = 1;
		font = "font1";
		bg_color = 20;
		frame_color = 28;
		bg_shape = 20;
		is_reverse = false;
		is_frame_play = false;
		effect_num = 0;
		skin = "0";
	}
	public static LED Instance{
		get{
			if(instance == null){
				instance = new LED();
			}
			return instance;
		}
	}

}
