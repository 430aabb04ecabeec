/*
 * Routes a click on a runtime-created popup button to FileMng by the button's tag. It passes along
 * the button's GameObject name, which carries the file name.
 */
using UnityEngine;
using System.Collections.Generic;    // Lists
using UnityEngine.UI;                // UI
using UnityEngine.EventSystems;


public class ClickHandler : MonoBehaviour, IPointerClickHandler
{
    public FileMng FM;

    static Dictionary<string, int> ev;

    void Start()
    {
        // Buttons get this component added at runtime, so the FileMng reference is looked up by
        // object name.
        FM = GameObject.Find("FileMng").GetComponent<FileMng>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerClick(PointerEventData data)
    {
        // Tags other than these three are ignored, so the click does nothing.
        switch (data.pointerPress.tag)
        {
            case "skinBtn":
                FM.skin_tex(data.pointerPress.name, data.pressPosition);
                break;
            case "pngBtn":
                FM.btn_png(data.pointerPress.name, data.pressPosition);
                break;
            case "delBtn":
                FM.btn_led_del(data.pointerPress.name);
                break;
        }
    }
}
