/*
 * Sets the object's facing by making its x scale the starting value on a and its negation on d;
 * the position never changes.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMovement : MonoBehaviour
{
    public float X;
    public void Start()
    {
        X = transform.localScale.x;
    }
    
    public void Update()
    {
        // a wins when both keys are held; with neither held, the last facing stays.
        if(Input.GetKey("a"))
        {
            Vector3 tmpvert;
            tmpvert = transform.localScale;
            tmpvert.x = X;
            transform.localScale = tmpvert;
        }
        else
        {
            if(Input.GetKey("d"))
            {
                Vector3 tmpvert2;
                tmpvert2 = transform.localScale;
                tmpvert2.x = -X;
                transform.localScale = tmpvert2;
            }
        }
    }
}
