/*
 * Handles one in-game button whose statuss value selects resume, pause, main menu, next match,
 * next half or replay. Pause freezes play by setting Time.timeScale to 0 and showing window_owned.
 * Resume and each scene-loading case set the scale back to 1, because it otherwise stays in force
 * in the next scene. Input follows the menu button pattern but has no shared press flag, so every
 * release acts. Several cases write the is_match_start, is_Quickmatch and is_game_over
 * preferences.
 */
using UnityEngine;

public class pause : MonoBehaviour
{
    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public AudioClip btn_sound;
    public statuss btn = statuss.Resume;
    public GameObject window_owned;
    public int count;
    public GameObject ads;
    // Use this for initialization
    void Awake()
    {
        // Both Awake and Start ask for an interstitial, and each needs an object named "admob".
        GameObject.Find("admob").SendMessage("RequestInterstitial");
    }
    void Start()
    {
        GameObject.Find("admob").SendMessage("RequestInterstitial");
    }

    public void play_btn_sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            audio.PlayOneShot(btn_sound);
        Debug.Log("pause");
    }

    // Update is called once per frame
    void Update()
    {
        // The lookup repeats every frame until "Ads" exists.
        if (!ads) 
            ads = GameObject.Find("Ads");
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        guiTexture.texture = selectr_texture;
                        play_btn_sound();
                    }
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        // Called directly rather than as a coroutine, so the action happens in the
                        // same frame as the release.
                        ActionUp();
                    }
                    guiTexture.texture = normal_texture;
                }

            }
        }
    }

    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            guiTexture.texture = selectr_texture;
            play_btn_sound();
        }
    }
    void OnMouseExit()
    {
        if (!IsMobile())
            guiTexture.texture = normal_texture;
    }
    void OnMouseUp()
    {
        if (!IsMobile())
            ActionUp();
    }
    public void ActionUp()
    {
        switch (btn)
        {
            case statuss.Resume:
                Time.timeScale = 1;
                window_owned.active = false;
                break;
            // count is per button and public, so it starts from whatever value is set. Starting at
            // 0, presses 1, 3, 5 show an ad and presses 2, 4 do not.
            case statuss.Pause:
                if((count%2)==0)
                {
                    if (ads)
                        ads.SendMessage("ShowAd");
                }
                count++;
                // Once is_game_over is nonzero the window stays shut, yet count still advances and
                // ads can still show.
                if (PlayerPrefs.GetInt("is_game_over") == 0)
                {
                    window_owned.active = true;
                    Time.timeScale = 0; 
                }
                break;
            case statuss.Mainmenu:
                PlayerPrefs.SetInt("is_match_start", 1);
                Time.timeScale = 1;
                GameObject.Find("admob").SendMessage("ShowInterstitial");
                Application.LoadLevel("mainmenu");
                break;
            // Setting the scale back to 1 before the load keeps the next scene from starting
            // frozen.
            case statuss.Next:
                Time.timeScale = 1;
                PlayerPrefs.SetInt("is_match_start", 1);
                GameObject.Find("admob").SendMessage("ShowInterstitial");
                Application.LoadLevel("tounament_2");
                break;
            // Clears is_game_over so pausing works again in the next half. It is the only case
            // that writes is_match_start as 0.
            case statuss.Next_half:
                PlayerPrefs.SetInt("is_game_over", 0);
                Time.timeScale = 1;
                PlayerPrefs.SetInt("is_match_start", 0);
                GameObject.Find("admob").SendMessage("ShowInterstitial");
                Application.LoadLevel("LoadingScene5");
                break;
            case statuss.Replay:
                // Replays the mode that was played: a quick match reloads LoadingScene5, and
                // anything else goes to tounament_1.
                if (PlayerPrefs.GetInt("is_Quickmatch") == 1)
                {
                    Time.timeScale = 1;
                    PlayerPrefs.SetInt("is_match_start", 1);
                    Application.LoadLevel("LoadingScene5");
                }
                else
                {
                    Time.timeScale = 1;
                    PlayerPrefs.SetInt("is_match_start", 1);
                    Application.LoadLevel("tounament_1");
                }
                GameObject.Find("admob").SendMessage("ShowInterstitial");
                break;
        }
    }

    public bool IsMobile()
    {
        // Same Android-only test as the menu buttons; elsewhere the mouse handlers act.
        if (Application.platform == RuntimePlatform.Android)
            return true;
        else
            return false;
    }

}
