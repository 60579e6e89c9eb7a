/*
 * On start, immediately loads the scene named mainmenu; Update and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class splash : MonoBehaviour {

    public virtual void Start () {
        Application.LoadLevel("mainmenu");
    }
    public virtual void Update () {
    }
    public virtual void Main () {
    }
}
