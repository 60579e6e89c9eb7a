/*
 * Counts starts in the shared "count" preference and wraps it after 5. Clicking opens a store page
 * and hides downloadobj.
 */
using UnityEngine;

public class download : MonoBehaviour {

    public GameObject downloadobj;
    int count;

	// Use this for initialization
	void Start () {
        count = PlayerPrefs.GetInt("count");
        // Example: from 0, successive starts store 1, 2, 3, 4, 5, then 0 again.
        if (count>=5) {
            PlayerPrefs.SetInt("count",0);
        }
        else
        {
            count++;
            PlayerPrefs.SetInt("count", count);
        }
	}

    void OnMouseUp() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.games.sniper.oops.modern");
        downloadobj.active = false;
    }

	// Update is called once per frame
	void Update () {
	}
}
