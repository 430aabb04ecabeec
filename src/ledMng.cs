/*
 * Keeps the LED sign text in step with up to three input fields. Every frame, Update copies the
 * fields used by LED.Instance.line into the shared LED.Instance strings and writes them back onto
 * four Text labels. led_plus and led_minus move the line count by one and re-lay the fields, and
 * Load_Set_Line does the same for a loaded state. Each of the three also calls btn_mng.DivideText
 * when effect_num is above 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class ledMng : MonoBehaviour {

	public Text text;
	public Text text1;
	public Text text2;
	public Text text3;
	public GameObject main;
	public GameObject led;
	public GameObject LED_Screen;

	public InputField field1;
	public InputField field2;
	public InputField field3;

	Color reverse_color1;
	Color reverse_color2;

	/// <summary>
	/// Receives DivideText whenever the line count changes while effect_num is above 4.
	/// </summary>
	public Btn btn_mng;

	void Start () {
	
		field1.text = "Message01";
		field2.text = "Message02";
		field3.text = "Message03";
	}

	void Update () {

		if (LED.Instance.line == 1) {
			LED.Instance.led_text = field1.text;
			LED.Instance.led_text1 = field1.text;
		} else if(LED.Instance.line == 2){
			LED.Instance.led_text = field1.text + "\n" + field2.text;
			LED.Instance.led_text1 = field1.text;
			LED.Instance.led_text2 = field2.text;
		} else if(LED.Instance.line == 3){
			LED.Instance.led_text = field1.text + "\n" + field2.text + "\n" + field3.text;
			LED.Instance.led_text1 = field1.text;
			LED.Instance.led_text2 = field2.text;
			LED.Instance.led_text3 = field3.text;
		}

		// All four labels take their width from the combined label's preferred width plus 200.
		// That width is measured before text is refreshed below, so it follows the string from the
		// previous frame.
		text.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (text.preferredWidth + 200));
		text1.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (text.preferredWidth + 200));
		text2.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (text.preferredWidth + 200));
		text3.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (text.preferredWidth + 200));

		text.text = LED.Instance.led_text;
		text1.text = LED.Instance.led_text1;
		text2.text = LED.Instance.led_text2;
		text3.text = LED.Instance.led_text3;

	}

	public void led_plus(){
		
		// The line count stays within 1 to 3; at 3 the press only restates the maximum.
		if (LED.Instance.line < 3) {
			LED.Instance.line += 1;
			SetInputfield (LED.Instance.line);

			if (LED.Instance.effect_num > 4) {
				btn_mng.DivideText ();
			}
		} else
			LED.Instance.line = 3;

	}

	public void led_minus(){
		if (LED.Instance.line > 1) {
			LED.Instance.line -= 1;
			SetInputfield (LED.Instance.line);

			if (LED.Instance.effect_num > 4) {
				btn_mng.DivideText ();
			}
		} else
			LED.Instance.line = 1;
	}

	/// <summary>
	/// Expects LED.Instance to already hold the loaded line count and strings. It re-lays the
	/// fields first, then fills fields and labels so they match before the next Update rewrites
	/// them.
	/// </summary>
	public void Load_Set_Line(){
		SetInputfield (LED.Instance.line);

		if (LED.Instance.effect_num > 4) {
			btn_mng.DivideText ();
		}

		field1.text = LED.Instance.led_text1;
		field2.text = LED.Instance.led_text2;
		field3.text = LED.Instance.led_text3;

		text.text = LED.Instance.led_text;
		text1.text = LED.Instance.led_text1;
		text2.text = LED.Instance.led_text2;
		text3.text = LED.Instance.led_text3;
	}

	/// <summary>
	/// Lays out the visible fields at y 300: one 900 wide at the centre, two 450 wide at x -250 and
	/// 250, or three 300 wide at -330, 0 and 330. Any other value changes nothing.
	/// </summary>
	void SetInputfield(int i){

		switch (i) {
		case 1:
			field1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 900);
			field1.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 300, 0);
			field2.gameObject.SetActive (false);
			field3.gameObject.SetActive (false);
			break;
		case 2:
			field1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 450);
			field2.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 450);
			field2.gameObject.SetActive (true);
			field3.gameObject.SetActive (false);

			field1.GetComponent<RectTransform> ().localPosition = new Vector3(-250,300,0);
			field2.GetComponent<RectTransform> ().localPosition = new Vector3(250,300,0);

			break;
		case 3:
			field1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 300);
			field2.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 300);
			field3.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 300);

			field1.GetComponent<RectTransform> ().localPosition = new Vector3(-330,300,0);
			field2.GetComponent<RectTransform> ().localPosition = new Vector3(0,300,0);
			field3.GetComponent<RectTransform> ().localPosition = new Vector3(330,300,0);

			field2.gameObject.SetActive (true);
			field3.gameObject.SetActive (true);

			break;
		}
	}

}
