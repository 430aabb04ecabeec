/*
 * Switches between the main menu, the LED screen and the glow-stick screen by toggling their root,
 * screen and camera objects. It also starts the banner ad when the scene begins. Escape opens an
 * exit popup whose OK quits the app.
 */
using UnityEngine;

public class mainMng : MonoBehaviour {

	public GameObject main;
	public GameObject led;
	public GameObject lightstick;

	public GameObject LED_Screen;
	public GameObject LED_Camera;
	public GameObject LED_menu1;
	public GameObject LED_menu2;

	public GameObject LightStick_Screen;
	public GameObject LightStick_Camera;

	public GameObject popup_exit;

	public AdmobMng admob_mng;

	public GameObject FILEMNG;

	void Start () {
	
		// The ad is initialised before the first show request.
		admob_mng.Admob_Init ();
		admob_mng.Admob_Show ();
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			popup_exit.SetActive (true);
		}
	}

	public void main_btn_led(){

		main.SetActive (false);
		led.SetActive (true);
		// Entering the LED screen always opens with LED_menu1 showing and LED_menu2 hidden.
		LED_Screen.SetActive (true);
		LED_Camera.SetActive (true);
		LED_menu1.SetActive (true);
		LED_menu2.SetActive (false);
	}

	public void main_btn_lightstick(){

		main.SetActive (false);
		lightstick.SetActive (true);
		LightStick_Screen.SetActive (true);
		LightStick_Camera.SetActive (true);
	}

	public void main_btn_facebook(){

		Application.OpenURL ("https://www.facebook.com/ExamplePage01");

	}

	public void led_back(){
		// Calls FileMng.LED_INIT before hiding the LED objects; light_back has no such reset.
		FILEMNG.GetComponent<FileMng> ().LED_INIT ();
		main.SetActive (true);
		led.SetActive (false);
		LED_Screen.SetActive (false);
		LED_Camera.SetActive (false);
	}

	public void light_back(){
		main.SetActive (true);
		lightstick.SetActive (false);
		LightStick_Screen.SetActive (false);
		LightStick_Camera.SetActive (false);
	}

	public void main_popup_ok(){

		Application.Quit ();

	}

	public void main_popup_cancel(){
		popup_exit.SetActive (false);

	}


}
