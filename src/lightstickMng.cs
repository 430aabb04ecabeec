/*
 * Runs the glow-stick screen. Shape buttons (1 to 10) and colour buttons (1 to 8) highlight the
 * chosen button and switch which stick object is active, recolouring its sprites. Left and right
 * buttons step the speed from 0 to 3, and blink toggles a background every half second. Play and
 * close swap the camera and hide or show the banner ad. shape_num, color_num and speed are shared
 * state, and every change ends in lightstick_speed, which finds the active Animator and sets its
 * speed to speed / 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class lightstickMng : MonoBehaviour {

	public AdmobMng Admob_mng;

	/// <summary>
	/// The button index is shape-1; shape_spr holds plain sprites at 0 to 9 and highlighted ones at
	/// 10 to 19, e.g. shape 3 shows shape_spr[12] when picked.
	/// </summary>
	public Image[] shape_img;
	public Sprite[] shape_spr;
	int shape_num;

	/// <summary>
	/// Colour buttons work the same way: plain sprites are at 0 to 7 and highlighted ones at num+7,
	/// so colour 8 uses color_spr[15].
	/// </summary>
	public Image[] color_img;
	public Sprite[] color_spr;
	int color_num;

	public GameObject stick_group; 

	/// <summary>
	/// Index shape-1 holds shapes 1 to 9, index shape+8 (9 to 17) holds their colour-8 versions,
	/// and index 18 holds shape 10.
	/// </summary>
	public GameObject[] stick;

	public Sprite[] stick1_spr;
	public Sprite[] head2_spr;
	public Sprite[] head3_spr;
	public Sprite[] head4_spr;
	public Sprite[] head5_spr;
	public Sprite[] head6_spr;
	public Sprite[] head7_spr;
	public Sprite[] head8_spr;
	public Sprite[] tail1_spr;
	public Sprite[] tail2_spr;
	public Sprite[] tail3_spr;
	public Sprite[] stick9_spr;
	public Sprite stick10_spr;

	public SpriteRenderer head;
	public SpriteRenderer tail;

	public GameObject blink_bg;
	public Image blink_img;
	public Sprite[] blink_spr;
	bool is_blink;

	public GameObject main;
	public GameObject lightstick;
	public GameObject lightstick_canvas;
	public CameraMng CM;

	bool is_lightstick;

	public Image bg;
	public Image stick_x;

	/// <summary>
	/// Ranges from 0 to 3 in steps of 1; animators run at half of it, so 0, 0.5, 1 or 1.5.
	/// </summary>
	float speed;
	public Text speed_text;
	public Animator anim;

	public Animator temp;

	void Start () {
		is_lightstick = false;
		shape_num = 1;
		color_num = 1;
		is_blink = false;
		stick_group.SetActive (true);
		speed = 2f;
		speed_text.text = speed.ToString();
		anim = stick [0].gameObject.GetComponent<Animator>();
	}
	

	void Update () {
	
		// Escape returns to the main menu from the preview, but during full-screen play it only
		// closes play mode.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!is_lightstick) {
				
				Debug.Log ("333");
				main.GetComponent<mainMng> ().light_back ();
			} else {
				Debug.Log ("444");
				btn_lightstick_x ();
			}
		}

	}

	public void btn_lightstick_bg(){
		
		if (!stick_x.IsActive()) {
			stick_x.gameObject.SetActive (true);
		} else {
			stick_x.gameObject.SetActive (false);
		}
	}

	public void btn_lightstick_play(){

		is_lightstick = true;

		bg.gameObject.SetActive (true);

		CM.SetCamera_lightstick ();

		Admob_mng.Admob_Hide ();
	}


	public void btn_lightstick_x(){

		is_lightstick = false;

		bg.gameObject.SetActive (false);

		stick_x.gameObject.SetActive (false);

		CM.SetCamera_stickPreview ();

		Admob_mng.Admob_Show ();
	}

	/// <summary>
	/// num is 1-based, and picking the current shape does nothing. shape_num is updated only after
	/// set_lightstick_shape, which needs the old value as prev.
	/// </summary>
	public void btn_lightstick_shape(int num){

		if (num != shape_num) {
			
			shape_img [shape_num-1].sprite = shape_spr[shape_num-1];
			shape_img [num-1].sprite = shape_spr[num+9];


			set_lightstick_shape (shape_num, num);

			shape_num = num;

		}
	}

	public void btn_lightstick_color(int num){

		if (num != color_num) {
			

			color_img [color_num-1].sprite = color_spr[color_num-1];
			color_img [num-1].sprite = color_spr[num+7];

			set_lightstick_color (color_num, num);

			color_num = num;

		}

	}

	/// <summary>
	/// Both versions of prev (prev-1 and prev+8) are switched off first; for prev 10 that is
	/// indices 9 and 18. Example: prev 3, cur 5, colour 2 turns off 2 and 11, then turns on 4 and
	/// recolours it; with colour 8, index 13 is turned on instead.
	/// </summary>
	void set_lightstick_shape(int prev, int cur){

		if (cur == 10) {

			stick [prev - 1].gameObject.SetActive (false);
			stick [prev + 8].gameObject.SetActive (false);
			stick [18].gameObject.SetActive (true);

		} else if (color_num != 8) {
			
			stick [prev - 1].gameObject.SetActive (false);
			stick [prev + 8].gameObject.SetActive (false);
			stick [cur-1].gameObject.SetActive (true);

			set_lightstick (cur, color_num);

		} else {
			stick [prev - 1].gameObject.SetActive (false);
			stick [prev + 8].gameObject.SetActive (false);
			stick [cur + 8].gameObject.SetActive (true);
		}

		lightstick_speed (speed, cur, color_num);
	}

	/// <summary>
	/// Shape 10 has one colour-independent object, so only its animator is refreshed. Leaving
	/// colour 8 swaps the colour-8 object back to the plain one before recolouring; entering colour
	/// 8 swaps the other way without recolouring.
	/// </summary>
	void set_lightstick_color(int prev, int cur){


		if (shape_num == 10) {

			anim = stick [18].gameObject.GetComponent<Animator>();

		} else if(cur != 8) {

			if (prev == 8) {

				stick [shape_num + 8].gameObject.SetActive (false);
				stick [shape_num-1].gameObject.SetActive (true);
				
			}

			set_lightstick (shape_num, cur);

		} else {

			stick [shape_num-1].gameObject.SetActive (false);
			stick [shape_num + 8].gameObject.SetActive (true);

		}

		lightstick_speed (speed, shape_num, cur);
	}

	/// <summary>
	/// Callers reach this only with a colour other than 8. Shapes 2 to 8 recolour the child
	/// renderers stick{num} and tail under stick[num-1]. Shapes 2 to 6 share tail1_spr, 7 uses
	/// tail2_spr and 8 uses tail3_spr, while 1 and 9 recolour the root renderer.
	/// </summary>
	void set_lightstick(int num, int color){

		if ((num > 1 && num < 9)&&(color != 8))  {

			Debug.Log ("!요기요");
			head = stick [num - 1].transform.FindChild("stick" + num).gameObject.GetComponent<SpriteRenderer>();
			tail = stick [num - 1].transform.FindChild("tail").gameObject.GetComponent<SpriteRenderer>();
		}

		switch(num){
		case 1:
			
			stick [num - 1].GetComponent<SpriteRenderer> ().sprite = stick1_spr [color - 1];
			break;		
		case 2:
		
			head.sprite = head2_spr [color - 1];
			tail.sprite = tail1_spr [color - 1];
			break;
		case 3:
			head.sprite = head3_spr [color - 1];
			tail.sprite = tail1_spr [color - 1];
			break;
		case 4:
			head.sprite = head4_spr [color - 1];
			tail.sprite = tail1_spr [color - 1];
			break;
		case 5:
			
			head.sprite = head5_spr [color - 1];
			tail.sprite = tail1_spr [color - 1];
			break;
		case 6:
			
			head.sprite = head6_spr [color - 1];
			tail.sprite = tail1_spr [color - 1];
			break;
		case 7:
			
			head.sprite = head7_spr [color - 1];
			tail.sprite = tail2_spr [color - 1];
			break;
		case 8:
			
			head.sprite = head8_spr [color - 1];
			tail.sprite = tail3_spr [color - 1];
			break;
		case 9:
			
			Debug.Log (color);
			stick [num - 1].GetComponent<SpriteRenderer> ().sprite = stick9_spr [color - 1];
			break;
		case 10:
			
			stick [18].GetComponent<SpriteRenderer> ().sprite = stick10_spr;
			break;
		}

		lightstick_speed (speed, shape_num, color_num);
	}

	/// <summary>
	/// Turning blink on shows the background at once and then toggles it every 0.5 s through
	/// InvokeRepeating. Turning it off cancels the repeat and leaves the background hidden.
	/// </summary>
	public void btn_lightstick_blink(){

		if (is_blink) {
			is_blink = false;
			blink_img.sprite = blink_spr[0];
			blink_bg.SetActive (false);
			CancelInvoke("Blink");
		}

		else {
			is_blink = true;
			blink_img.sprite = blink_spr[1];
			blink_bg.SetActive (true);
			InvokeRepeating("Blink", 0.5f, 0.5f);
		}
	}

	void Blink() {

		if (blink_bg.activeSelf)
			blink_bg.SetActive (false);
		else
			blink_bg.SetActive (true);
	}

	/// <summary>
	/// Speed never goes below 0; the label is refreshed even when the press changes nothing.
	/// </summary>
	public void btn_lightstick_left(){
		
		if (speed > 0) {
			speed--;
			lightstick_speed (speed, shape_num, color_num);
		}

		speed_text.text = speed.ToString ();
		
	}

	public void btn_lightstick_right(){
		
		if (speed < 3) {
			speed++;
			lightstick_speed (speed, shape_num, color_num);
		}

		speed_text.text = speed.ToString ();
	}

	/// <summary>
	/// The parameters shadow the fields of the same name. For shapes 2 to 8 the animator sits on
	/// the child stick{n}, and the colour-8 versions also drive their tail animator at the same
	/// speed.
	/// </summary>
	void lightstick_speed(float s, int shape_num, int color_num){

		if (shape_num == 10) {

			anim = stick [18].gameObject.GetComponent<Animator>();

		} else if (shape_num == 1 || shape_num == 9) {

			if (color_num == 8) {

				anim = stick [shape_num + 8].GetComponent<Animator> ();

			} else {
				
				anim = stick [shape_num - 1].GetComponent<Animator> ();
			}

		} else {

			if (color_num == 8) {
				Debug.Log ("1");

				anim = stick [shape_num + 8].transform.FindChild("stick" + shape_num).gameObject.GetComponent<Animator>();

				temp = stick [shape_num + 8].transform.FindChild("tail").gameObject.GetComponent<Animator>();
				temp.speed = s/2;

			} else {

				Debug.Log ("2");

				anim = stick [shape_num - 1].transform.FindChild("stick" + shape_num).gameObject.GetComponent<Animator>();
			}

		}

		anim.speed = s/2;

	}
}
