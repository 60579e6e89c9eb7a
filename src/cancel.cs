using UnityEngine;

/// <summary>
/// Hides the assigned object on click or on the back key.
/// </summary>
public class cancel : MonoBehaviour {

    public GameObject obj;

	// Use this for initialization
	void Start () {
	}

    void OnMouseUp()
    {
        obj.active = false;
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
            obj.active = false;
	}
}
