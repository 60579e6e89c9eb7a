/*
 * Drives one menu button from touch input on Android and from mouse callbacks elsewhere. Pressing
 * swaps in the highlight texture and plays a click when the "sound" pref is 1. Releasing over the
 * button runs ActionUp, which uses btn to pick the action: it writes PlayerPrefs flags, can ask
 * the "admob" object to show an interstitial, and loads a scene. Starting a tournament first draws
 * four distinct team indices that differ from the saved player index and stores them in
 * PlayerPrefs. Buttons share state only through PlayerPrefs and the static flag_player_no.
 */
using System;
using UnityEngine;

[Serializable()]
public enum Status
{
    Play_quick_match = 0,
    Play_tounament = 1,
    Quick_Match = 2,
    Tournament = 3,
    Back = 4,
    New_tounament = 5,
    MoreGames = 6,
    Rating = 7,
    Setting = 8,
    Helps = 9,
    SniperShot = 10,
    ROADRash = 11,
}

[Serializable()]
public class play_Match : MonoBehaviour
{
    /// <summary>
    /// Shown while the button is idle, and restored when a touch ends or the mouse leaves;
    /// selectr_texture is shown while the button is pressed or hovered.
    /// </summary>
    public Texture2D normal_texture;

    public Texture2D selectr_texture;

    public AudioClip btn_sound;

    /// <summary>
    /// Chooses which branch of ActionUp runs on release. The constructor defaults it to
    /// Play_quick_match, and only that value lets Escape quit.
    /// </summary>
    public Statuss btn;

    public GameObject Loaing_window;

    [NonSerialized()]
    public static int flag_player_no;

    public play_Match()
    {
        btn = Statuss.Play_quick_match;
    }

    public virtual void Start()
    {
        flag_player_no = PlayerPrefs.GetInt("flag_player_no");
        // Asks the "admob" object to preload an interstitial so the later ShowInterstitial calls
        // have one ready; in a scene with no object of that name, Find returns null and this line
        // throws.
        GameObject.Find("admob").SendMessage("RequestInterstitial");
    }

    public virtual void set_tounament()
    {
        int t1 = 0;
        int t2 = 0;
        int t3 = 0;
        int t4 = 0;
        flag_player_no = PlayerPrefs.GetInt("flag_player_no");
        // With int bounds Range excludes the top, so each pick is 0 to 7. Each loop redraws until
        // the value differs from the player's index. Example: player 3, t1 draws 3, redraws and
        // gets 5.
        t1 = UnityEngine.Random.Range(0,8);
        while (flag_player_no == t1)
        {
            t1 = UnityEngine.Random.Range(0,8);
        }
        // t2 to t4 are drawn the same way, and redrawn while they clash with the player or an
        // earlier pick.
        t2 = UnityEngine.Random.Range(0,8);
        while (flag_player_no == t2 || t2 == t1)
        {
            t2 = UnityEngine.Random.Range(0,8);
        }
        t3 = UnityEngine.Random.Range(0,8);
        while (flag_player_no == t3 || t3 == t1 || t3 == t2)
        {
            t3 = UnityEngine.Random.Range(0,8);
        }
        t4 = UnityEngine.Random.Range(0,8);
        while (flag_player_no == t4 || t4 == t1 || t4 == t2 || t4 == t3)
        {
            t4 = UnityEngine.Random.Range(0,8);
        }
        Debug.Log("  p1=" + t1 + "  p2=" + t2 + "  p3=" + t3 + "  p4=" + t4 + "  " + flag_player_no);
        // The four stored picks are distinct and none equals flag_player_no, so with a player
        // index in 0 to 7 they are four of the seven other teams.
        PlayerPrefs.SetInt("group_t_0", t1);
        PlayerPrefs.SetInt("group_t_1", t2);
        PlayerPrefs.SetInt("group_t_2", t3);
        PlayerPrefs.SetInt("group_t_3", t4);
        // Marks the group as chosen and resets tournament progress; the New_tounament action sets
        // this flag back to 0.
        PlayerPrefs.SetInt("is_tounament_team_set", 1);
        PlayerPrefs.SetInt("tounament_status", 0);
    }

    public virtual void play_btn_sound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audio.PlayOneShot(btn_sound);
        }
    }

    public virtual void Update()
    {
        // Every touch is checked. Began over the button highlights it. Ended restores the normal
        // texture wherever the finger lifts, but fires ActionUp only when it lifts over the
        // button. Moved and Stationary phases change nothing.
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
                else
                {
                    if (touch.phase == TouchPhase.Ended)
                    {
                        if (guiTexture.HitTest(touch.position))
                        {
                            ActionUp();
                        }
                        guiTexture.texture = normal_texture;
                    }
                }
            }
        }
        if (this.btn == Statuss.Play_quick_match)
        {
            // On Android the back key arrives as Escape, so back quits the app only from a button
            // set to Play_quick_match.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }

    public virtual void OnMouseEnter()
    {
        // Mouse callbacks act only off Android, so on Android each press is handled once, by the
        // touch code in Update.
        if (!IsMobile())
        {
            guiTexture.texture = selectr_texture;
            play_btn_sound();
        }
    }

    public virtual void OnMouseExit()
    {
        if (!IsMobile())
        {
            guiTexture.texture = normal_texture;
        }
    }

    public virtual void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    public virtual void ActionUp()
    {
        if (btn == Statuss.Play_quick_match)
        {
            Loaing_window.active = true;
            // LoadLevel switches scenes after the current frame, so the pref write below still
            // runs.
            Application.LoadLevel("LoadingScene5");
            PlayerPrefs.SetInt("is_match_start", 1);
        }
        else
        {
            if (btn == Statuss.Play_Status)
            {
                // Picks the tournament group and saves it to PlayerPrefs before the tournament
                // scene loads.
                set_tounament();
                Loaing_window.active = true;
                Application.LoadLevel("tounament_2");
            }
            else
            {
                if (btn == Statuss.Play_Tmatch)
                {
                    GameObject.Find("admob").SendMessage("ShowInterstitial");
                    Loaing_window.active = true;
                    // is_tournament records the match kind for the next scene: 2 on this branch, 0
                    // on the quick-match branch below.
                    PlayerPrefs.SetInt("is_tournament", 2);
                    PlayerPrefs.SetInt("is_match_start", 1);
                    Application.LoadLevel("LoadingScene5");
                }
                else
                {
                    if (btn == Statuss.Play_Qmatch)
                    {
                        GameObject.Find("admob").SendMessage("ShowInterstitial");
                        Loaing_window.active = true;
                        PlayerPrefs.SetInt("is_tournament", 0);
                        PlayerPrefs.SetInt("is_match_start", 1);
                        Application.LoadLevel("LoadingScene5");
                    }
                    else
                    {
                        if (btn == Statuss.Back)
                        {
                            GameObject.Find("admob").SendMessage("ShowInterstitial");
                            Loaing_window.active = true;
                            Application.LoadLevel("mainmenu");
                        }
                        else
                        {
                            if (btn == Statuss.New_tounament)
                            {
                                GameObject.Find("admob").SendMessage("ShowInterstitial");
                                // Clearing these two prefs means the next tournament starts with
                                // no group set and status 0; this path shows no loading window.
                                PlayerPrefs.SetInt("is_tounament_team_set", 0);
                                PlayerPrefs.SetInt("tounament_status", 0);
                                Application.LoadLevel("tounament_1");
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual bool IsMobile()
    {
        return (Application.platform == RuntimePlatform.Android);
    }

    public virtual void Main()
    {
    }


}
