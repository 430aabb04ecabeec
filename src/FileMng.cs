/*
 * Manages the skin images and the saved LED designs shown in two scrolling popups. Start resolves
 * the storage folders, seeds the skin folder from skinlist when it is missing, and builds one skin
 * button per PNG. Save writes the current LED.Instance settings as JSON plus a 1280x720 camera
 * snapshot PNG under one timestamp name. btn_load rebuilds the saved-design list from those PNGs.
 * Clicks on the generated buttons return through ClickHandler into skin_tex, btn_png and
 * btn_led_del, which recover a list index or file name from the button name. Parallel lists of
 * buttons and textures share indices and are filled and cleared together.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.IO;

public class FileMng : MonoBehaviour {
    // Popup
    public GameObject popup_skin;
    public GameObject popup_save;
    public GameObject popup_load;

    /// <summary>
    /// Objects carrying ledMng and Btn, used to refresh the LED display and controls after settings
    /// change.
    /// </summary>
    public GameObject LEDMNG;
    public GameObject BTNMNG;
    /// <summary>
    /// Snapshot of the LED.Instance settings, retaken by btn_load each time the load popup opens.
    /// </summary>
    LedData tempdata;

    // ScrollView
    public UnityEngine.UI.ScrollRect skin_scrollview;
    public UnityEngine.UI.ScrollRect led_scrollview;

    // Path
    public string skin_resources_path;
    /// <summary>
    /// InitPath sets these per platform and appends "/data/" and "/LED/" to led_path and
    /// led_png_path. skin_first_png then appends "/skin/" to skin_path. After that they end in a
    /// slash, and file names are concatenated onto them directly.
    /// </summary>
    public string skin_path;
    public string led_path;
    public string led_png_path;

    //Raw Image
    public UnityEngine.UI.RawImage skin_img;
    public UnityEngine.UI.RawImage skin_smallimg;

    // Check Image
    public UnityEngine.UI.Image skin_check;
    public UnityEngine.UI.Image led_check;

    /// <summary>
    /// Camera rendered offscreen in Save for the 1280x720 snapshot; CM switches the LED viewport
    /// around the capture.
    /// </summary>
    public Camera led_camera;
    public CameraMng CM;

    public GameObject popupload;

    /// <summary>
    /// Full paths of the skin PNGs, sorted; index i matches skin_btns, skin_big_tex and
    /// skin_btns_tex.
    /// </summary>
    public List<string> png_filelist;

    /// <summary>
    /// Saved-design PNG paths, newest first after btn_load; index i matches led_btns, led_btns_tex
    /// and del_btns.
    /// </summary>
    public List<string> led_filelist;

    /// <summary>
    /// Name of the .dat file for the design last picked with btn_png, consumed by btn_loadpopup_ok.
    /// </summary>
    string loadfilename;

    /// <summary>
    /// One thumbnail button in the skin popup's scroll content, placed in a two-column grid by id
    /// and named so a click can recover its index.
    /// </summary>
    public class skin_btn
    {
        public GameObject obj;
        public Transform content;

        public skin_btn(int id, string filename)
        {
            content = GameObject.Find("Canvas_popup").transform.Find("popup_skin/bg/scroll_bg/Scroll View/Viewport/Content");
            float pos;
            // Even ids go in the left column and odd ids in the right; the row is id / 2 at 190
            // units per row. For example, id 3 lands at x 165, y -110 - 190 = -300.
            if(id % 2 == 0)
            {
                pos = -180f;
            }
            else
            {
                pos = 165f;
            }

            obj = Instantiate(Resources.Load("_Prefab/btn")) as GameObject;
            obj.transform.SetParent(content);

            // default scale
            obj.transform.localScale = new Vector3(1, 1, 1);

            // default position
            obj.transform.localPosition = new Vector3(pos, -110f + (-190f * (id / 2)), 1f);
            // skin_tex parses the part after the last underscore back into an index, so file names
            // may themselves contain underscores.
            obj.name = filename + "_" + id;
            // Added at runtime so clicks on the prefab reach ClickHandler, which dispatches by the
            // prefab's tag.
            obj.AddComponent<ClickHandler>();
        }
    }
    public List<skin_btn> skin_btns = new List<skin_btn>();
    public List<Texture2D> skin_btns_tex = new List<Texture2D>();
    public List<Texture2D> skin_big_tex = new List<Texture2D>();


    /// <summary>
    /// Same grid layout as skin_btn, but in the load popup's content; its _id suffix is parsed by
    /// btn_png.
    /// </summary>
    public class led_btn
    {
        public GameObject obj;
        public Transform content;

        public led_btn(int id, string filename)
        {
            content = GameObject.Find("Canvas_popup").transform.Find("popup_load/bg/scroll_bg/Scroll View/Viewport/Content");
            float pos;
            if (id % 2 == 0)
            {
                pos = -180f;
            }
            else
            {
                pos = 165f;
            }

            obj = Instantiate(Resources.Load("_Prefab/led_btn")) as GameObject;
            obj.transform.SetParent(content);

            // default scale
            obj.transform.localScale = new Vector3(1, 1, 1);

            // default position
            obj.transform.localPosition = new Vector3(pos, -110f + (-190f * (id / 2)), 1f);
            // btn_led_del compares the first 18 characters of this name with a delete button's
            // name. That length fits the names Save writes: a 14-digit timestamp plus ".png".
            obj.name = filename + "_" + id;
            obj.AddComponent<ClickHandler>();
        }
    }
    public List<led_btn> led_btns = new List<led_btn>();
    public List<Texture2D> led_btns_tex = new List<Texture2D>();

    /// <summary>
    /// Delete button placed beside each led_btn with the same row math, but with shifted columns
    /// and a y base of -40 instead of -110.
    /// </summary>
    public class delete_btn
    {
        public GameObject obj;
        public Transform content;

        public delete_btn(int id,string led_filename)
        {
            content = content = GameObject.Find("Canvas_popup").transform.Find("popup_load/bg/scroll_bg/Scroll View/Viewport/Content");
            float pos;
            if(id % 2 == 0)
            {
                pos = -37f;
            }
            else
            {
                pos = 305f;
            }

            obj = Instantiate(Resources.Load("_Prefab/del_btn")) as GameObject;
            obj.transform.SetParent(content);

            // default scale
            obj.transform.localScale = new Vector3(1, 1, 1);
            // default position
            obj.transform.localPosition = new Vector3(pos, -40f + (-190f * (id / 2)), 1f);
            // The bare PNG file name, with no id suffix, is what btn_led_del receives from
            // ClickHandler.
            obj.name = led_filename;
            obj.AddComponent<ClickHandler>();
        }
    }
    public List<delete_btn> del_btns = new List<delete_btn>();
    /// <summary>
    /// Textures assigned on the component, written out as PNGs only when the skin folder has to be
    /// created.
    /// </summary>
    public Texture2D[] skinlist;

    // Use this for initialization
    void Start () {
        // InitPath must run before skin_first_png, which extends skin_path further.
        InitPath();
        skin_img.gameObject.SetActive(false);
        skin_check.gameObject.SetActive(false);
        skin_first_png();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void InitPath()
    {
        // The iPhone branch leaves the four paths as serialized on the component; the suffix steps
        // below still apply to them.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            skin_resources_path = Application.persistentDataPath + "/Resources/skin";
            // On Android the skin and snapshot folders sit under the shared Pictures folder, while
            // .dat files stay in the app's persistent data folder.
            skin_path = "/storage/emulated/0/Pictures";
            led_path = Application.persistentDataPath;
            led_png_path = "/storage/emulated/0/Pictures";
        }
        else
        {
            // Elsewhere everything lives under the project data folder; the test folder is created
            // if missing, and both branches set the same paths.
            if(Directory.Exists(Application.dataPath + "/DCIM/test"))
            {
                skin_resources_path = Application.dataPath + "/Resources/skin";
                skin_path = Application.dataPath  + "/DCIM/test";
                led_path = Application.dataPath;
                led_png_path = Application.dataPath  + "/DCIM/test";
            }
            else
            {
                Directory.CreateDirectory(Application.dataPath + "/DCIM/test");
                skin_resources_path = Application.dataPath + "/Resources/skin";
                skin_path = Application.dataPath + "/DCIM/test";
                led_path = Application.dataPath;
                led_png_path = Application.dataPath + "/DCIM/test";
            }
      }

        // Each suffix step creates its folder when absent, so later GetFiles and WriteAllBytes
        // calls find an existing directory.
        if(Directory.Exists(led_path+ "/data/"))
        {
            led_path = led_path+ "/data/";
        }
        else
        {
            Directory.CreateDirectory(led_path + "/data/");
            led_path = led_path + "/data/";
        }

        if(Directory.Exists(led_png_path+ "/LED/"))
        {
            led_png_path = led_png_path + "/LED/";
        }
        else
        {
            Directory.CreateDirectory(led_png_path + "/LED/");
            led_png_path = led_png_path + "/LED/";
        }
    }
    // 스킨 이미지 저장
    void skin_first_png()
    {
        // An existing skin folder is used as is; only a newly created one is seeded from skinlist,
        // so removing the folder restores the bundled skins on the next start.
        if(Directory.Exists(skin_path + "/skin/"))
        {            
           skin_path = skin_path + "/skin/";
        }
        else
        {
            Directory.CreateDirectory(skin_path + "/skin/");
            skin_path = skin_path + "/skin/";
            if (skinlist.Length > 0)
            {
                for (int i = 0; i < skinlist.Length; i++)
                {
                    Texture2D tempImage = new Texture2D(1280, 720, TextureFormat.ARGB32, false);
                    tempImage = skinlist[i];
                    byte[] pngData = tempImage.EncodeToPNG();
                    // Files are named after the texture asset, so two skinlist entries with the
                    // same name overwrite one another.
                    string filename = tempImage.name;
                    File.WriteAllBytes(skin_path + filename + ".png", pngData);
                }
            }
        }

        // Runs whether or not the folder existed, then builds buttons from whatever PNGs the
        // folder holds.
        media_scanning(skin_path);
        skin_Tex_load();
    }

    void media_scanning(string path)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass jcPath = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject jPath = jcPath.CallStatic<AndroidJavaObject>("parse", "file://" + path);
            AndroidJavaObject objMediaScanIntent = new AndroidJavaObject("android.content.Intent",
                new object[2] { "android.intent.action.MEDIA_SCANNER_SCAN_FILE", jPath });
            jo.Call("sendBroadcast", objMediaScanIntent);
        }
    }


    // 저장된 전체 파일 이미지로 띄워주고.png 버튼 만들어주기
    void skin_Tex_load()
    { 
        // GetFiles returns full paths, and sorting gives a stable order for the index-linked lists
        // below.
        png_filelist = System.IO.Directory.GetFiles(skin_path, "*.png").ToList<string>();
        // With no PNGs, the lists stay empty and no buttons are built.
        if(png_filelist.Count > 0)
        {
            png_filelist.Sort();
            // Content height fits the two-column grid: (Count + 1) / 2 rows of 190 plus 30. For
            // example, 5 files give 3 rows and a height of 600.
            skin_scrollview.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (png_filelist.Count + 1) / 2 * 190 + 30);
            for(int i = 0; i < png_filelist.Count; i++)
            {
                skin_btns.Add(new skin_btn(i, FileName(png_filelist[i])));

                // The full image backs the large preview. LoadImage resizes the texture to the
                // PNG's own size. The texture is named with its full path so skin_setting and
                // Led_Load can match it against LED.Instance.skin.
                skin_big_tex.Add(new Texture2D(640, 360));
                skin_big_tex[i].name = png_filelist[i];
                skin_big_tex[i].LoadImage(File.ReadAllBytes(png_filelist[i]));

                // A 320x180 copy backs the button sprite, whose rect must lie inside that copy.
                skin_btns_tex.Add(ScaleTexture(skin_big_tex[i], 320, 180));
                skin_btns[i].obj.GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(skin_btns_tex[i], new Rect(0, 0, 320f, 180f), new Vector2(0.5f, 0.5f));
            }
        }
        else
        {
            
        }
    }

    public void Skin_Load()
    {
        // Only the file count is compared: buttons are rebuilt when the count changed since the
        // last scan and kept otherwise.
        List<string> temp = System.IO.Directory.GetFiles(skin_path, "*.png").ToList<string>();
        Debug.Log("count ? " +temp.Count);
        if(png_filelist.Count == temp.Count)
        {
            Debug.Log("2");
        }
        else
        {
            // 버튼 지워주고
            for(int i = 0; i < skin_btns.Count; i++)
            {
                // Objects and textures are destroyed before the lists are cleared, since clearing
                // alone would leave them in the scene and in memory.
                Destroy(skin_btns[i].obj);
            }
            // 텍스쳐 지워주고
            for(int i = 0; i < skin_btns_tex.Count; i++)
            {
                // Both texture lists are filled together in skin_Tex_load, so one count serves
                // both.
                Destroy(skin_btns_tex[i]);
                Destroy(skin_big_tex[i]);
            }

            skin_btns.Clear();
            skin_btns_tex.Clear();
            skin_big_tex.Clear();

            //  다시로드
            skin_Tex_load();
        }

        for(int i=0; i< png_filelist.Count;i++)
        {

        }

        // The popup opens whether or not a rebuild happened.
        popup_skin.SetActive(true);
    }


    /// <summary>
    /// Builds a .dat path under led_path; on iPhone a Documents subfolder is inserted, and
    /// elsewhere the name is joined directly.
    /// </summary>
    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = Path.Combine(led_path, "Documents");
            return Path.Combine(path, filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            return Path.Combine(led_path, filename);
        }
        else
        {
            return Path.Combine(led_path, filename);
        }
    
    }

    /// <summary>
    /// Returns the text after the last '/'; for example, ".../skin/a.png" gives "a.png". The input
    /// must contain '/', otherwise LastIndexOf gives -1 and Substring throws.
    /// </summary>
    public string FileName(string str)
    {
        string temp = str.Substring(str.LastIndexOf('/'));
        temp = temp.Substring(1);
        return temp;
    }

    public void skin_tex(string name, Vector2 pos)
    {
        // Splits a button name like "a.png_3" at the last underscore: filename becomes "a.png" and
        // t becomes 3, the index into skin_btns and skin_big_tex.
        string temp = name.Substring(name.LastIndexOf('_'));
        string filename = name.Substring(0, name.LastIndexOf('_'));
        temp = temp.Substring(1);
        int t = System.Convert.ToInt32(temp);

        // The check mark's position identifies which button is selected, so it is compared against
        // this button's position.
        Vector3 p = new Vector3(skin_btns[t].obj.transform.localPosition.x, skin_btns[t].obj.transform.localPosition.y);
        // Three cases follow. With nothing selected, the click shows the preview and selects.
        // Clicking the selected button again hides everything and sets skin to "0". Clicking
        // another button moves the selection.
        if (!skin_check.IsActive())
        {
            skin_img.gameObject.SetActive(true);
            skin_img.texture = skin_big_tex[t];

            skin_smallimg.gameObject.SetActive(true);
            skin_smallimg.texture = skin_big_tex[t];

            skin_check.gameObject.SetActive(true);
            skin_check.transform.localPosition = p;
            LED.Instance.skin = skin_path + filename;
        }
        // All select and position check
        else if (skin_check.IsActive() && skin_check.transform.localPosition == p)
        {
            skin_check.gameObject.SetActive(false);
            skin_img.gameObject.SetActive(false);
            skin_smallimg.gameObject.SetActive(false);
            // "0" marks no skin. It matches no loaded texture name (those are full paths), so
            // skin_setting hides the preview when this value is restored.
            LED.Instance.skin = "0";
        }
        else
        {
            skin_check.transform.localPosition = p;
            skin_img.texture = skin_big_tex[t];
            skin_smallimg.texture = skin_big_tex[t];
            LED.Instance.skin = skin_path + filename;
        }
}

    /// <summary>
    /// Each non-matching texture hides the preview and check mark, and a match shows them and
    /// breaks. After the loop they are visible only if a match was found. With no textures loaded,
    /// the current state is left unchanged.
    /// </summary>
    private void skin_setting(string filename)
    {
        for(int i = 0; i < skin_big_tex.Count; i++)
        {
            if (filename == skin_big_tex[i].name)
            {
                skin_img.gameObject.SetActive(true);
                skin_img.texture = skin_big_tex[i];

                skin_smallimg.gameObject.SetActive(true);
                skin_smallimg.texture = skin_big_tex[i];

                skin_check.gameObject.SetActive(true);
                Vector3 p = new Vector3(skin_btns[i].obj.transform.localPosition.x, skin_btns[i].obj.transform.localPosition.y);
                skin_check.transform.localPosition = p;
                break;
            }
            skin_img.gameObject.SetActive(false);
            skin_smallimg.gameObject.SetActive(false);
            skin_check.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 텍스쳐 사이즈 스케일 매서드
    /// </summary>
    /// <param name="tex"></param>
    /// <param name="targetWidth"></param>
    /// <param name="targetHeight"></param>
    /// <returns></returns>
    Texture2D ScaleTexture(Texture2D tex, int targetWidth, int targetHeight)
    {
        // Pixel i of the result sits at column i % width and row i / width. Each pixel is sampled
        // bilinearly at those fractions of the source. For example, width 320 and i = 321 give u =
        // 1/320 and v = 1/180.
        Texture2D result = new Texture2D(targetWidth, targetHeight, tex.format, false);

        Color[] colorsArr = result.GetPixels(0);
        float incX = 1.0f / (float)targetWidth;
        float incY = 1.0f / (float)targetHeight;


        for (int i = 0; i < colorsArr.Length; i++)
        {
            colorsArr[i] = tex.GetPixelBilinear(incX * ((float)i % targetWidth), incY * Mathf.Floor(i / targetWidth));
        }

        result.SetPixels(colorsArr, 0);
        // Apply uploads the pixels so the texture can back a sprite.
        result.Apply();
        return result;
    }


    public void btn_save()
    {
        popup_save.gameObject.SetActive(true);
    }

    public void Save()
    {
        // The timestamp to the second is the shared 14-character base name of the .dat and the
        // .png, which btn_led_del and filenameSet rely on. Two saves in the same second overwrite
        // one another.
        string filename = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        string datapath = pathForDocumentsFile(filename + ".dat");

        // Copies the LED.Instance fields that LedData holds, so Led_Load can restore the same set.
        LedData data = new LedData();

        data.led_text = LED.Instance.led_text;
        data.led_text1 = LED.Instance.led_text1;
        data.led_text2 = LED.Instance.led_text2;
        data.led_text3 = LED.Instance.led_text3;
        data.text_color = LED.Instance.text_color;
        data.font_size = LED.Instance.font_size;
        data.line = LED.Instance.line;
        data.font = LED.Instance.font;
        data.bg_color = LED.Instance.bg_color;
        data.frame_color = LED.Instance.frame_color;
        data.bg_shape = LED.Instance.bg_shape;
        data.is_blink = LED.Instance.is_blink;
        data.is_frame_play = LED.Instance.is_frame_play;
        data.is_reverse = LED.Instance.is_reverse;
        data.effect_num = LED.Instance.effect_num;
        data.skin = LED.Instance.skin;
        File.WriteAllText(datapath, JsonUtility.ToJson(data));

        // The LED viewport is set to full screen before rendering and returned to the preview
        // inset after the capture in every branch.
        CM.SetCamera_png();

        // 깜빡이 PNG 저장.
        if (LED.Instance.is_blink)
        {
            Texture2D tempImage = new Texture2D(1280, 720, TextureFormat.ARGB32, false);
            // Renders into an offscreen target and makes it active so ReadPixels reads from it.
            // Both are then detached so later frames draw to the screen again.
            RenderTexture temp = new RenderTexture(1280, 720, 32);

            led_camera.targetTexture = temp;
            led_camera.Render();
            RenderTexture.active = temp;
            tempImage.ReadPixels(new Rect(0, 0, 1280, 720), 0, 0);
            led_camera.targetTexture = null;
            RenderTexture.active = null;

            byte[] pngData = tempImage.EncodeToPNG();
            File.WriteAllBytes(led_png_path + filename + ".png", pngData);
            // Neither the readback texture nor the render target is referenced after the bytes are
            // written, so both are destroyed.
            Destroy(tempImage);
            Destroy(temp);


            CM.SetCamera_Preview();
        }
        // 삐에로모드
        else if (LED.Instance.is_reverse)
        {
            // In reverse mode the capture is taken with btn_reverse(false) applied, and
            // btn_reverse(true) is applied again afterwards.
            BTNMNG.GetComponent<Btn>().btn_reverse(false);
            Texture2D tempImage = new Texture2D(1280, 720, TextureFormat.ARGB32, false);
            RenderTexture temp = new RenderTexture(1280, 720, 32);

            led_camera.targetTexture = temp;
            led_camera.Render();
            RenderTexture.active = temp;
            tempImage.ReadPixels(new Rect(0, 0, 1280, 720), 0, 0);
            led_camera.targetTexture = null;
            RenderTexture.active = null;

            byte[] pngData = tempImage.EncodeToPNG();
            File.WriteAllBytes(led_png_path + filename + ".png", pngData);
            Destroy(tempImage);
            Destroy(temp);

            CM.SetCamera_Preview();
            BTNMNG.GetComponent<Btn>().btn_reverse(true);
        }
        // 일반모드
        else
        {
            Texture2D tempImage = new Texture2D(1280, 720, TextureFormat.ARGB32, false);
            RenderTexture temp = new RenderTexture(1280, 720, 32);

            led_camera.targetTexture = temp;
            led_camera.Render();
            RenderTexture.active = temp;
            tempImage.ReadPixels(new Rect(0, 0, 1280, 720), 0, 0);
            led_camera.targetTexture = null;
            RenderTexture.active = null;

            byte[] pngData = tempImage.EncodeToPNG();
            File.WriteAllBytes(led_png_path + filename + ".png", pngData);
            Destroy(tempImage);
            Destroy(temp);


            CM.SetCamera_Preview();
        }

        // On Android the new PNG is handed to the media scanner so it appears in the gallery.
        media_scanning(led_png_path + filename + ".png");
        popup_save.gameObject.SetActive(false);
    }

    public void save_cancel()
    {
        popup_save.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the load popup from the PNG folder on every open, after recording the current
    /// settings in tempdata.
    /// </summary>
    public void btn_load()
    {
        tempdata = new LedData();
        tempdata.led_text = LED.Instance.led_text;
        tempdata.led_text1 = LED.Instance.led_text1;
        tempdata.led_text2 = LED.Instance.led_text2;
        tempdata.led_text3 = LED.Instance.led_text3;
        tempdata.text_color = LED.Instance.text_color;
        tempdata.bg_color = LED.Instance.bg_color;
        tempdata.frame_color = LED.Instance.frame_color;
        tempdata.line = LED.Instance.line;
        tempdata.bg_shape = LED.Instance.bg_shape;
        tempdata.is_reverse = LED.Instance.is_reverse;
        tempdata.is_blink = LED.Instance.is_blink;
        tempdata.is_frame_play = LED.Instance.is_frame_play;
        tempdata.effect_num = LED.Instance.effect_num;
        tempdata.font_size = LED.Instance.font_size;
        tempdata.font = LED.Instance.font;
        tempdata.skin = LED.Instance.skin;

        // The led lists and del_btns are built in the same loop, so one count covers all of them.
        for (int i = 0; i < led_btns.Count;i++)
        {
            Destroy(led_btns[i].obj);
            Destroy(del_btns[i].obj);
            Destroy(led_btns_tex[i]);
        }

        led_btns.Clear();
        del_btns.Clear();
        led_btns_tex.Clear();

        led_filelist = System.IO.Directory.GetFiles(led_png_path, "*.png").ToList<string>();
        if (led_filelist.Count > 0)
        {
            // Names are fixed-width timestamps, so sorting and then reversing puts the newest save
            // first.
            led_filelist.Sort();
            led_filelist.Reverse();
            led_scrollview.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (led_filelist.Count + 1) / 2 * 190 + 30);
            for (int i = 0; i < led_filelist.Count; i++)
            {
                led_btns.Add(new led_btn(i, FileName(led_filelist[i])));

                // The decoded PNG only feeds the scaled copy and is destroyed right after;
                // LoadImage replaces the 320x180 size with the file's own size.
                Texture2D png = new Texture2D(320, 180);
                png.LoadImage(File.ReadAllBytes(led_filelist[i]));
                led_btns_tex.Add(ScaleTexture(png, 320, 180));
                Destroy(png);
                led_btns[i].obj.GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(led_btns_tex[i], new Rect(0, 0, 320f, 180f), new Vector2(0.5f, 0.5f));

                // The delete button shares this index and is named after the bare PNG file name.
                del_btns.Add(new delete_btn(i,FileName(led_filelist[i])));
            }
        }

        popup_load.gameObject.SetActive(true);
    }

    // delete btn
    public void btn_led_del(string filename)
    {
        // led_btns에서 지워줘야하는 obj의 index를 받아온다
        int deletelist_num = -1;
    
        // Finds the led_btn whose name, cut to 18 characters, equals the clicked name; "<14
        // digits>.png_5" cuts to "<14 digits>.png". With no match, the index stays -1.
        for (int i = 0; i < led_btns.Count;i++)
        {
            string temp = led_btns[i].obj.name.Substring(0, 18);

            if (temp == filename)
            {
                deletelist_num = i;
            }
        }
        // The first 14 characters are the timestamp base name shared by the .dat and .png that
        // Save wrote.
        filename = filename.Substring(0, 14);
        string temp_data = pathForDocumentsFile(filename + ".dat");
        string temp_png = led_png_path + filename + ".png";
        Debug.Log(" tempdat ? " + temp_data);
        Debug.Log(" tempdat ? " + temp_png);

        // Both files are deleted only when both exist; otherwise nothing is removed, but the list
        // is still rebuilt below.
        if(File.Exists(temp_data) && File.Exists(temp_png))
        {
            File.Delete(temp_data);
            File.Delete(temp_png);

            Destroy(led_btns[deletelist_num].obj);
            Destroy(del_btns[deletelist_num].obj);
        }

        // Rebuilding recreates buttons from the files that remain, so indices line up again after
        // a delete.
        btn_load();
    }

    public void btn_png(string filename, Vector2 pos)
    {
        // The button name is "file.png_id"; the part after the last underscore is the index into
        // led_btns.
        string temp = filename.Substring(filename.LastIndexOf('_'));
        temp = temp.Substring(1);
        int t = System.Convert.ToInt32(temp);

    
        // The check mark is reparented into the scroll content so it scrolls with the buttons;
        // btn_loadpopup_ok moves it back under the Viewport.
        Transform parent = led_scrollview.transform.FindChild("Viewport/Content");
        led_check.transform.SetParent(parent);

        // 체크 마크가 없으면
        if (!led_check.IsActive())
        {
            led_check.gameObject.SetActive(true);
            led_check.transform.localPosition = led_btns[t].obj.transform.localPosition;
            // filenameSet turns the button name into the matching .dat name: "<14 digits>.png_3"
            // becomes "<14 digits>.dat".
            loadfilename = filenameSet(filename);
        }
        else
        {
            led_check.transform.localPosition = led_btns[t].obj.transform.localPosition;
            loadfilename = filenameSet(filename);
        }
    
    
    }

    public void btn_check()
    {
        led_check.gameObject.SetActive(false);
    }

    public void btn_loadpopup_ok()
    {
        // A visible check mark means a design was picked and loadfilename was set; otherwise the
        // popup closes without loading.
        if (led_check.IsActive())
        {
            Led_Load(loadfilename);
        }
        else
        {
        }

        // popupload is a separate reference from popup_load, which btn_load opens.
        popupload.SetActive(false);
        led_check.gameObject.SetActive(false);
        led_check.transform.SetParent(led_scrollview.transform.FindChild("Viewport"));
    }

    string filenameSet(string name)
    {
        // Cuts at the last '.' and appends ".dat". A name without '.' makes LastIndexOf return -1
        // and Substring throw.
        name = name.Substring(0, name.LastIndexOf('.'));
        name = name + ".dat";
        return name;
    }


    /// <summary>
    /// Resets LED.Instance to default values, then pushes them through ledMng and Btn so the
    /// display and controls match. The order mirrors Led_Load without the font selection step.
    /// </summary>
    public void LED_INIT()
    {
        LED.Instance.led_text = "Message01";
        LED.Instance.led_text1 = "Message01";
        LED.Instance.led_text2 = "Message02";
        LED.Instance.led_text3 = "Message03";
        LED.Instance.text_color = 19; // White
        LED.Instance.font_size = 5; // 15
        LED.Instance.line = 1;
        LED.Instance.font = "font1";
        LED.Instance.bg_color = 20; // Back
        LED.Instance.frame_color = 28; // Yellow
        LED.Instance.bg_shape = 20; // Off
        LED.Instance.is_reverse = false; // Off
        LED.Instance.is_frame_play = false; // Off
        LED.Instance.effect_num = 0; // Off
        // "0" is the no-skin marker also set by skin_tex, so skin_setting below finds no match and
        // hides the preview when any skin is loaded.
        LED.Instance.skin = "0";

        LEDMNG.GetComponent<ledMng>().Load_Set_Line();
        BTNMNG.GetComponent<Btn>().btn_font_size("load");
        BTNMNG.GetComponent<Btn>().btn_text_color(LED.Instance.text_color);
        BTNMNG.GetComponent<Btn>().btn_bg_color(LED.Instance.bg_color);
        BTNMNG.GetComponent<Btn>().btn_frame_color(LED.Instance.frame_color);
        BTNMNG.GetComponent<Btn>().btn_frame_shape(LED.Instance.bg_shape);
        BTNMNG.GetComponent<Btn>().btn_reverse(LED.Instance.is_reverse);
        BTNMNG.GetComponent<Btn>().btn_frameplay(LED.Instance.is_frame_play);
        BTNMNG.GetComponent<Btn>().load_effect(LED.Instance.effect_num);
        skin_setting(LED.Instance.skin);
    }

    /// <summary>
    /// Reads the JSON .dat under led_path, copies each field into LED.Instance, then refreshes the
    /// display and controls. A missing file leaves everything unchanged.
    /// </summary>
    void Led_Load(string filename)
    {
        string path = pathForDocumentsFile(filename);
        if (File.Exists(path))
        {
            LedData data = JsonUtility.FromJson<LedData>(File.ReadAllText(path));

            LED.Instance.led_text = data.led_text;
            LED.Instance.led_text1 = data.led_text1;
            LED.Instance.led_text2 = data.led_text2;
            LED.Instance.led_text3 = data.led_text3;
            LED.Instance.text_color = data.text_color;
            LED.Instance.font_size = data.font_size;
            LED.Instance.line = data.line;
            LED.Instance.font = data.font;
            LED.Instance.bg_color = data.bg_color;
            LED.Instance.frame_color = data.frame_color;
            LED.Instance.bg_shape = data.bg_shape;
            LED.Instance.is_reverse = data.is_reverse;
            LED.Instance.is_blink = data.is_blink;
            LED.Instance.is_frame_play = data.is_frame_play;
            LED.Instance.effect_num = data.effect_num;
            LED.Instance.skin = data.skin;

            // Line setup runs first, then font, size, colours, shape, reverse, frame play and
            // effect, each given the values just copied.
            LEDMNG.GetComponent<ledMng>().Load_Set_Line();
            BTNMNG.GetComponent<Btn>().btn_font_sel("load");
            BTNMNG.GetComponent<Btn>().btn_font_size("load");
            BTNMNG.GetComponent<Btn>().btn_text_color(LED.Instance.text_color);
            BTNMNG.GetComponent<Btn>().btn_bg_color(LED.Instance.bg_color);
            BTNMNG.GetComponent<Btn>().btn_frame_color(LED.Instance.frame_color);
            BTNMNG.GetComponent<Btn>().btn_frame_shape(LED.Instance.bg_shape);
            BTNMNG.GetComponent<Btn>().btn_reverse(LED.Instance.is_reverse);
            BTNMNG.GetComponent<Btn>().btn_frameplay(LED.Instance.is_frame_play);
            BTNMNG.GetComponent<Btn>().load_effect(LED.Instance.effect_num);
            skin_setting(LED.Instance.skin);

            // Shows the preview for the texture whose full path equals the saved skin path,
            // overriding skin_setting's result when they match.
            for (int i = 0; i < png_filelist.Count;i++)
            {
                if (png_filelist[i] == LED.Instance.skin)
                {
                    Debug.Log("!!!");
                    skin_img.gameObject.SetActive(true);
                    skin_img.texture = skin_big_tex[i];
                    skin_smallimg.gameObject.SetActive(true);
                    skin_smallimg.texture = skin_big_tex[i];
                }
                else
                {

                }
            }


        }
    }
}

/// <summary>
/// Record written and read with JsonUtility by Save and Led_Load. JsonUtility needs the
/// Serializable attribute and public fields, and a field absent from the JSON keeps its default
/// value on load.
/// </summary>
[System.Serializable]
class LedData
{
    // 저장하려는 멤버 변수를 자유롭게 추가.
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

}
