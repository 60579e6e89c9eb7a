/*
 * Same start counting and click handling as the download button, with a different store page.
 */
using UnityEngine;

public class download1 : MonoBehaviour
{

    public GameObject downloadobj;
    int count;
    // Use this for initialization
    void Start()
    {
        count = PlayerPrefs.GetInt("count");
        // A missing key reads as 0, so the first start stores 1.
        if (count >= 5)
        {
            PlayerPrefs.SetInt("count", 0);
        }
        else
        {
            count++;
            PlayerPrefs.SetInt("count", count);
        }
    }

    void OnMouseUp()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mitatra.jungle.sniper.hunting");
        downloadobj.active = false;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
