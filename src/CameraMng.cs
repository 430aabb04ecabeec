/*
 * Switches two child cameras of the object named Camera between layouts. The LED camera's viewport
 * toggles between a small inset and the full screen, and the light-stick camera is moved, rotated
 * and zoomed between two framings. Start fills both camera fields, so it must run before any
 * setter is called.
 */
using UnityEngine;

public class CameraMng : MonoBehaviour {
    private Camera led_camera;
    private Camera lightstick_camera;
    // Use this for initialization
    void Start () 
	{
        led_camera = GameObject.Find("Camera").transform.FindChild("LEDCamera").GetComponent<Camera>();
        lightstick_camera = GameObject.Find("Camera").transform.FindChild("LightStickCamera").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void SetCamera_Preview()
    {
        // Viewport rects are normalized, so this shows the LED view in a box 40 percent of the
        // screen's width and height.
        led_camera.rect = new Rect(0.57f, 0.44f, 0.4f, 0.4f);
    }

    public void SetCamera_Led()
    {
        led_camera.rect = new Rect(0, 0, 1f, 1f);
    }

    public void SetCamera_png()
    {
        led_camera.rect = new Rect(0, 0, 1f, 1f);
    }
    
    public void SetCamera_lightstick()
    {
        // The stick preview below is rotated 90 degrees and zoomed out further.
        lightstick_camera.transform.localPosition = new Vector3(150f, 0f, 0f);
        lightstick_camera.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        lightstick_camera.orthographicSize = 10f;
    }
    public void SetCamera_stickPreview()
    {
        lightstick_camera.transform.localPosition = new Vector3(155f, -24f, 0f);
        lightstick_camera.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        lightstick_camera.orthographicSize = 25f;
    }
}
