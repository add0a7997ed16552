/*
 * Destroys its object timeOut seconds after Awake, first detaching its children if asked so that
 * they survive.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
    public float timeOut = 1;
    public bool detachChildren;
    public void Awake()
    {
        // Invoke finds DestroyNow by its name string, so the two must match.
        Invoke("DestroyNow", timeOut);
    }
    
    public void DestroyNow()
    {
        if(detachChildren)
        {
            transform.DetachChildren();
        }
        DestroyObject(gameObject);
    }
}
