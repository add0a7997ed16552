/*
 * Each frame sets the AnimatedTexture's rowNumber to 1 while a or d is held, and to 0 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class PlayerAnimate : MonoBehaviour
{
    public void Start()
    {
    }
    
    public void Update()
    {
        // Fetched each frame; if no AnimatedTexture is present, the assignments below throw.
        AnimatedTexture _tex = (AnimatedTexture)gameObject.GetComponent(typeof(AnimatedTexture));
        if(Input.GetKey("a"))
        {
            _tex.rowNumber = 1;
        }
        else
        {
            if(Input.GetKey("d"))
            {
                _tex.rowNumber = 1;
            }
            else
            {
                _tex.rowNumber = 0;
            }
        }
    }
}
