/*
 * Draws and runs the main menu with immediate-mode GUI. It has two screens: a framed title screen
 * with three spinning Play buttons that load scenes 1 to 3 plus sound, credits and quit buttons,
 * and a credits screen. WhereisNow holds the current screen, and every switch also moves the main
 * camera, so the GUI buttons and the escape handling in Update change both together. The sound
 * choice is stored under Sound2, where 1 means muted, and is read back at Start.
 */
using UnityEngine;

public class Home : MonoBehaviour
{
    int SW;
    int SH;

    public GUIStyle guistyle;
    public GUIStyle guistyleg;
    public GUIStyle guistyle2;
    public GUIStyle guistyle3;
    public GUIStyle guicredit;
    public GUIStyle guiquit;

    public GUIStyle Soundon;
    public GUIStyle Soundoff;

    public AudioClip home_sound;

    /// <summary>
    /// Whether music is on. Muting only sets volume to 0, so a clip already playing keeps running
    /// silently.
    /// </summary>
    bool Sound = true;
    int WhereisNow = 1;

    float rotAngle;
    Vector2 pivotPoint;
    Vector2 pivotPoint2;
    Vector2 pivotPoint3;

    public GUISkin BarSkin;
    GUISkin HoldSkin;
    // Use this for initialization
    void Awake()
    {
        // Lets the device dim and sleep according to its own settings while the menu is open.
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }
    void Start()
    {
        SW = Screen.width;
        SH = Screen.height;

        // A missing key reads as 0, so sound is on by default.
        if (PlayerPrefs.GetInt("Sound2") == 1)
        {
            Sound = false;
            GetComponent<AudioSource>().volume = 0;
        }
        else
        {
            Sound = true;
            GetComponent<AudioSource>().volume = 1;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            // Escape quits from the menu but only goes back from credits, resetting the camera
            // along with the state.
            if (WhereisNow == 1)
            {
                Application.Quit();
            }
            else if (WhereisNow == 2)
            {
                WhereisNow = 1;
                GameObject.Find("Main Camera").transform.position = new Vector3(0, 0, -10);
            }
        }
        if (Sound)
        {
            GetComponent<AudioSource>().clip = home_sound;
            // Play is called only when nothing is playing, so the looped clip starts on the first
            // frame sound is on and is not restarted after that.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().loop = true;
                GetComponent<AudioSource>().Play();
            }
        }
    }

    void OnGUI()
    {
        SW = Screen.width;
        SH = Screen.height;

        // Swapping makes SW the longer side, so a reported 720x1280 screen becomes SW 1280, SH 720
        // and the layout stays landscape.
        if (SW < SH)
        {
            SH = Screen.width;
            SW = Screen.height;
        }

        // The frame is four thin labels drawn with BarSkin: strips 1% of height across the top and
        // bottom and 0.6% of width down each side. The previous skin is restored afterward so the
        // rest of the menu keeps its own look.
        HoldSkin = GUI.skin;
        GUI.skin = BarSkin;
        GUI.Label(new Rect(0, 0, SW, SH * 0.01f), "");
        GUI.Label(new Rect(0, SH * 0.99f, SW, SH * 0.01f), "");
        GUI.Label(new Rect(0, 0, SW * 0.006f, SH), "");
        GUI.Label(new Rect(SW * 0.994f, 0, SW * 0.006f, SH), "");
        GUI.skin = HoldSkin;
        
        if (WhereisNow == 1)
        {

                if (Sound)
                {
                    // Buttons are squares sized from height: on a 1280x720 layout each is 72 px,
                    // placed at x 307, 410 and 512.
                    if (GUI.Button(new Rect(SW * 0.24f, SH * 0.8f, SH*0.1f, SH*0.1f), "", Soundon))
                    {
                        Sound = false;
                        GetComponent<AudioSource>().volume = 0;
                        // Saved at once so Start can read the choice back on the next launch.
                        PlayerPrefs.SetInt("Sound2", 1);
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(SW * 0.24f, SH * 0.8f, SH*0.1f, SH*0.1f), "", Soundoff))
                    {
                        Sound = true;
                        GetComponent<AudioSource>().volume = 1;
                        PlayerPrefs.SetInt("Sound2", 0);
                    }
                }

                if (GUI.Button(new Rect(SW * 0.32f, SH * 0.8f, SH*0.1f, SH*0.1f), "",guicredit))
                {
                    WhereisNow = 2;
                    GameObject.Find("Main Camera").transform.position = new Vector3(-10, 0, -10);
                }
                if (GUI.Button(new Rect(SW * 0.4f, SH * 0.8f, SH * 0.1f, SH * 0.1f), "", guiquit))
                {
                    Application.Quit();
                }

            guistyle2.fontSize = (int)(SH * 0.1f);
            GUI.Label(new Rect(SW * 0.1f, SH * 0.1f, SW * 0.8f, SH * 0.1f),"29 Card Game",guistyle2);

            guistyle2.fontSize = (int)(Screen.height * 0.04f);
            GUI.Label(new Rect(SH * 0.35f, SH * 0.2f, SH*0.35f, SH * 0.16f), "Single  Player", guistyle2);
            GUI.Label(new Rect(SH * 0.35f, SH * 0.39f, SH*0.35f, SH * 0.16f), "Multi  Player\n(Online)", guistyle2);
            GUI.Label(new Rect(SH * 0.35f, SH * 0.58f, SH*0.35f, SH * 0.16f), "Multi  Player\n(Bluetooth)", guistyle2);

            // timeScale is global and survives scene loads. A value of 0 would freeze
            // Time.deltaTime and stop the spinning, so it is reset here.
            if (Time.timeScale == 0)
            {
                Time.timeScale = 1;
            }

                rotAngle += Time.deltaTime * 20;
                // The pivot is the button's centre: 0.15h + 0.16h/2 = 0.23h across and 0.2h +
                // 0.08h = 0.28h down, so the button spins in place.
                pivotPoint = new Vector2 ( Screen.height * 0.23f, Screen.height * 0.28f);
                GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);
                guistyle.fontSize = (int)(Screen.height * 0.05f);
                if (GUI.Button (new Rect(Screen.height * 0.15f, Screen.height * 0.2f, Screen.height * 0.16f, Screen.height * 0.16f), "Play", guistyle))
                {
                    AdMenu.Instance.bannerView.Hide();
                    Application.LoadLevel(1);
                }
                // RotateAroundPivot changes GUI.matrix. Resetting it here keeps the next button
                // from stacking this rotation on top of its own.
                GUI.matrix = Matrix4x4.identity;

                pivotPoint2 = new Vector2 (Screen.height * 0.23f, Screen.height * 0.47f);
                GUIUtility.RotateAroundPivot(rotAngle, pivotPoint2);
                guistyleg.fontSize = (int)(Screen.height * 0.05f);
                if (GUI.Button(new Rect(Screen.height * 0.15f, Screen.height * 0.39f, Screen.height * 0.16f, Screen.height * 0.16f), "Play", guistyleg))
                {
                    AdMenu.Instance.bannerView.Hide();
                    Application.LoadLevel(2);
                }
                GUI.matrix = Matrix4x4.identity;

                pivotPoint3 = new Vector2(Screen.height * 0.23f, Screen.height * 0.66f);
                GUIUtility.RotateAroundPivot(rotAngle, pivotPoint3);
                guistyle.fontSize = (int)(Screen.height * 0.05f);
                if (GUI.Button(new Rect(Screen.height * 0.15f, Screen.height * 0.58f, Screen.height * 0.16f, Screen.height * 0.16f), "Play", guistyle))
                {
                    AdMenu.Instance.bannerView.Hide();
                    Application.LoadLevel(3);
                }
                GUI.matrix = Matrix4x4.identity;
            
        }

        else if (WhereisNow == 2)
        {
            guistyle2.fontSize = (int)(SH * 0.1f);
            GUI.Label(new Rect(SW * 0.1f, SH * 0.03f, SW * 0.8f, SH * 0.1f), "Credits", guistyle2);
            guistyle2.fontSize = (int)(SW * 0.025f);
            GUI.Label(new Rect(0, SH * 0.07f, SW, SH * 0.8f), "Created  By:\nJohn  Doe\nCSE, Example University\nEmail:  author@example.com\n\nSpecial  thanks  to:\nAlex  Smith  (Example University)\nSam  Jones  (Sample College)\nChris  Brown  (Demo Institute)\nPat  Lee  (Example University)", guistyle2);
            guistyle.fontSize = (int)(Screen.height * 0.05f);
            // Back mirrors the escape key, restoring state 1 and the camera position together.
            if (GUI.Button(new Rect(SW * 0.42f, SH * 0.83f, SW / 7f, SH / 7f), "Back", guistyle))
            {
                WhereisNow = 1;
                GameObject.Find("Main Camera").transform.position = new Vector3(0, 0, -10);
            }
        }
    }
}
