/*
 * Each time it starts, it moves a static counter through 1, 2, 3, 0 and stores it under the shared
 * "count" preference. It then shows downloadobj1 when the stored value is 0, or downloadobj when
 * it is 2.
 */
using UnityEngine;

public class deactivate1 : MonoBehaviour
{

    public GameObject downloadobj;
    public GameObject downloadobj1;
    int count;
    /// <summary>
    /// Static, so it keeps counting across scene reloads in one run but starts at 0 on each launch.
    /// </summary>
    static int count1;
    // Use this for initialization
    void Start()
    {
        if (count1 < 3)
        {
            count1++;
            PlayerPrefs.SetInt("count", count1);
        }
        else
        {
            count1 = 0;
            PlayerPrefs.SetInt("count", count1);
        }
        count = PlayerPrefs.GetInt("count");
        if (count == 0)
            downloadobj1.active = true;
        else if (count == 2)
            downloadobj.active = true;
        Debug.Log("count :" + count);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
