/*
 * Turns the object to 90 and 180 degrees on start. When Vert is set, it slides the object down by
 * step each frame until it is maxAmount below its starting y, where it stays.
 */
using UnityEngine;

[System.Serializable]
public class MovingPumpkin : MonoBehaviour
{
    private float Xpos;
    private float Ypos;
    private float X;
    private float Y;
    private bool max = false;
    public bool Vert;
    public int maxAmount;
    public float step;
    public void Start()
    {
        Vector3 newrotation = transform.eulerAngles;
        newrotation.x = 90;
        transform.eulerAngles = newrotation;
        Vector3 newrotation2 = transform.eulerAngles;
        newrotation2.y = 180;
        transform.eulerAngles = newrotation2;
        X = transform.localScale.x;
        Xpos = transform.position.x;
        Ypos = transform.position.y;
    }
    
    public void Update()
    {
        if(Vert)
        {
            // Nothing moves the object up again, so once max is set it stays set and the descent
            // ends.
            if(!(transform.position.y > Ypos - maxAmount))
            {
                max = true;
            }
            else
            {
                if(!(transform.position.y < Ypos))
                {
                    max = false;
                }
            }
        }
        if(Vert && !(max))
        {
            Vector3 tmpvert;
            tmpvert = transform.position;
            // step is applied per frame and is not scaled by Time.deltaTime.
            tmpvert.y = transform.position.y - step;
            transform.position = tmpvert;
        }
    }
}
