/*
 * Runs one button of a quit dialog, with the same touch-on-Android and mouse-elsewhere handling as
 * the menu buttons. Release over the button triggers ActionUp. Yes quits the application, No asks
 * a lazily found "Ads" object to show an ad and then loads the main menu, and Exit loads the main
 * menu with no ad.
 */
using System;
using UnityEngine;

[Serializable()]
public enum btns
{
    Yes = 0,
    No = 1,
    Exit = 2,
}

[Serializable()]
public class quit : MonoBehaviour
{
    public Texture2D normal_texture;

    public Texture2D selectr_texture;

    public AudioClip btn_sound;

    /// <summary>
    /// Set per button instance and defaults to Yes; ActionUp maps Yes to quitting, No to an ad
    /// followed by the main menu, and Exit to the main menu alone.
    /// </summary>
    public btns btn;

    public GameObject ads;

    public quit()
    {
        btn = btns.Yes;
    }

    public virtual void Start()
    {
    }

    public virtual void play_btn_sound()
    {
        // Sound plays only when the "sound" pref is exactly 1; a pref that was never set reads as
        // 0 and stays silent.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audio.PlayOneShot(btn_sound);
        }
        Debug.Log("pause");
    }

    public virtual void Update()
    {
        // Looked up every frame until an object named "Ads" exists. The No action sends to it.
        if (null == ads)
        {
            ads = GameObject.Find("Ads");
        }
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                // Highlights on Began over the button, acts on Ended over it, and always restores
                // the idle texture on Ended.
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
                            Debug.Log("dalsavo escape");
                        }
                        guiTexture.texture = normal_texture;
                    }
                }
            }
        }
    }

    public virtual void OnMouseEnter()
    {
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
        Debug.Log("dalsavo is mobile");
    }

    public virtual void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
        Debug.Log("dalsavo click yaha unity ad lga skty hy");
    }

    public virtual void ActionUp()
    {
        if (btn == btns.Yes)
        {
            Application.Quit();
        }
        else
        {
            if (btn == btns.No)
            {
                // If no "Ads" object has been found yet, no ad is shown, but the main menu still
                // loads.
                if (null != ads)
                {
                    ads.SendMessage("ShowAd");
                }
                Application.LoadLevel("mainmenu");
            }
            else
            {
                if (btn == btns.Exit)
                {
                    Debug.Log("dalsavo ad exit");
                    Application.LoadLevel("mainmenu");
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
