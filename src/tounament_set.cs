/*
 * A MonoBehaviour whose Start, Update and Main methods all have empty bodies.
 */
using System;
using UnityEngine;

[System.Serializable]
public class tounament_set : MonoBehaviour {

    public virtual void Start () {
    }
    
    public virtual void Update () {
        
    }
    public virtual void Main () {
    }
    
}
