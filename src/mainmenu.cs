/*
 * Drives one menu button. Touches in Update, or mouse events off Android, switch the button
 * between its normal and selected textures. Releasing over the button runs ActionUp, which acts on
 * the button's Status by loading a scene, opening a store page or showing the help window. The
 * static is_btn_press is shared by every button so that, once a mouse click starts an action,
 * later mouse clicks on any button are ignored. The click sound plays only while the "sound"
 * preference is 1.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {

	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	/// <summary>
	/// Public, so each button object can carry its own Status; this default applies only when none
	/// is set.
	/// </summary>
	public Status btn=Status.Play_quick_match;
	
	/// <summary>
	/// Static, so one flag is shared by all instances; Start on any menu button clears it on each
	/// scene load, and only OnMouseUp reads it.
	/// </summary>
	public static bool is_btn_press;
	public GameObject Loaing_window;
	public GameObject Help_window;
    public GameObject ads;
	// Use this for initialization
	void Start () {
        // Asks for an interstitial ahead of the later ShowInterstitial calls. An object named
        // "admob" must exist, since Find returns null otherwise and the call would throw.
        GameObject.Find("admob").SendMessage("RequestInterstitial");
		is_btn_press = false;
		PlayerPrefs.SetInt ("is_match_start",1);
		// Defaults are written only when flag_player_no has never been saved, so later player
		// choices are kept.
		if(!PlayerPrefs.HasKey("flag_player_no"))
		{
			PlayerPrefs.SetInt("flag_player_no",0);
			PlayerPrefs.SetInt("flag_oplayer_no",2);
			PlayerPrefs.SetInt("sound",1);
		}
	}
	
	public void play_btn_sound()
	{
		if(PlayerPrefs.GetInt("sound") == 1)
			audio.PlayOneShot(btn_sound);
	}
	
	// Update is called once per frame
	void Update () {
        // The lookup repeats every frame until "Ads" is found; a destroyed object also counts as
        // missing here.
        if (!ads)
            ads = GameObject.Find("Ads");

        if (Input.touchCount > 0 )
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i); 
				if(  touch.phase == TouchPhase.Began)
				{
					if(guiTexture.HitTest(touch.position))
					{
						guiTexture.texture = selectr_texture;
						play_btn_sound();
					}
				}
				// An ended touch resets the texture even when it lifts off outside the button, but
				// runs the action only when it ends over it.
				if(touch.phase == TouchPhase.Ended)
				{
					if(guiTexture.HitTest(touch.position))
					{
						StartCoroutine( ActionUp());
					}
					guiTexture.texture = normal_texture;
				}
					
			}
		}
		
		// Only the Rating button reacts to Escape, so a single press loads the Quit scene once
		// rather than once per button.
		if(btn==Status.Rating)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel("Quit");
 			}
		}
	}
	
	void OnMouseEnter()
	{
		// Hover highlighting is skipped on Android, where the touch loop in Update handles
		// selection.
		if(!IsMobile())
		{
			guiTexture.texture = selectr_texture;
			play_btn_sound();
		}
	}
	void OnMouseExit()
	{
		if(!IsMobile())
			guiTexture.texture = normal_texture;
	}
	void OnMouseUp()
	{
		if(!is_btn_press)
		{
			if(!IsMobile())
				StartCoroutine( ActionUp());
		}
	}
	/// <summary>
	/// A coroutine, so some cases can wait before loading a scene. Most cases record the match mode
	/// in is_Quickmatch and is_match_start.
	/// </summary>
	public IEnumerator ActionUp()
	{
		// The out animations start before the switch, so the 1.3 s waits below run while they
		// play.
		btn_animtions();
		switch(btn)
		{
			case Status.Quick_Match:
                Debug.Log("dalsavo");
                if (ads)
                    ads.SendMessage("ShowAd");
				PlayerPrefs.SetInt ("is_Quickmatch",1);
				is_btn_press = true;
				// The ad is asked for first, and the loading window appears only after the wait.
				yield return new WaitForSeconds(1.3f);
				Loaing_window.active = true;
				Application.LoadLevel("Quickplay");
			    break;
			case Status.Play_quick_match:
				is_btn_press = true;
                GameObject.Find("admob").SendMessage("ShowInterstitial");
                Debug.Log("play quick match dalsavo");
				Loaing_window.active = true;
				Application.LoadLevel("LoadingScene5");
				PlayerPrefs.SetInt ("is_match_start",1);
				PlayerPrefs.SetInt ("is_Quickmatch",1);
			    break;
			case Status.Play_tounament:
                Debug.Log("play or back btn ");
				is_btn_press = true;
				PlayerPrefs.SetInt ("is_match_start",1);
				Loaing_window.active = true;
				PlayerPrefs.SetInt ("is_Quickmatch",0);
				// A missing key reads as 0 and also leads to tounament_1; any other value skips to
				// tounament_2 with an interstitial.
				if(PlayerPrefs.GetInt ("is_tounament_team_set")==0)
				{
					Application.LoadLevel("tounament_1");
				}
				else
				{
                    GameObject.Find("admob").SendMessage("ShowInterstitial");
					Application.LoadLevel("tounament_2");
				}
				break;
			case Status.Tournament:
				is_btn_press = true;
                GameObject.Find("admob").SendMessage("ShowInterstitial");
                Debug.Log("new tournament menu");
				PlayerPrefs.SetInt ("is_Quickmatch",0);
				PlayerPrefs.SetInt ("is_match_start",1);
				yield return new WaitForSeconds(1.3f);
				Loaing_window.active = true;
				if(PlayerPrefs.GetInt ("is_tounament_team_set")==0)
				{
					Application.LoadLevel("tounament_1");
				}
				else
				{
					Application.LoadLevel("tounament_2");
				}
				break;
			
			// Back leaves is_btn_press untouched, since the scene reload runs Start again, which
			// clears it.
			case Status.Back:
                GameObject.Find("admob").SendMessage("ShowInterstitial");
				Loaing_window.active = true; 
				Application.LoadLevel("mainmenu");
				break;
			
			case Status.New_tounament:
				is_btn_press = true;
				yield return new WaitForSeconds(1f);
				Loaing_window.active = true; 
				Application.LoadLevel("shop_football");
			    break;
			case Status.Setting:
				is_btn_press = true;
				Loaing_window.active = true; 
				yield return new WaitForSeconds(1.5f);
				Application.LoadLevel("setting");
				break;
		
			// The store-link cases set no press flag, so the menu stays usable after returning
			// from the browser.
			case Status.Rating:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.galmevo.soccer.football.Real.Dream.league");
				break;
		    case Status.MoreGames:
				Application.OpenURL("https://play.google.com/store/apps/developer?id=galmevo");
			    break;
			case Status.ROADRash:
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.racing.crazy.bike");
				break;
			case Status.SniperShot:
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.games.sniper.oops.modern");
				break;
			case Status.Helps:
				is_btn_press = true;
				// Setting the flag blocks mouse clicks on other buttons while help is shown, until
				// the flag is cleared.
				Help_window.active = true;
				break;
		}
	}
	
	/// <summary>
	/// Only Quick_Match, Tournament and Setting trigger the animations. The child objects must
	/// exist under these exact paths, or Find returns null.
	/// </summary>
	public void btn_animtions()
	{
		if(btn==Status.Quick_Match || btn==Status.Tournament  || btn==Status.Setting )
		{
			GameObject.Find("mainmenu/abtn_QuickPlay").animation.Play("out_quickplay");
			GameObject.Find("mainmenu/abtn_tournament").animation.Play("out_tournametn");
			GameObject.Find("mainmenu/abtn_setting").animation.Play("out_setting");
			GameObject.Find("mainmenu/abtn_hellp").animation.Play("out_help");
			GameObject.Find("mainmenu/abtn_more").animation.Play("out_more");
		}
	}
	
	public bool IsMobile()
	{
		// Only Android counts as mobile; any other platform uses the mouse handlers.
		if(Application.platform== RuntimePlatform.Android)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// Clears the shared flag after half a second; it takes effect only when started with
	/// StartCoroutine.
	/// </summary>
	public IEnumerator reset()
	{
        yield return new WaitForSeconds(0.5f);
		is_btn_press = false;
	}
}
