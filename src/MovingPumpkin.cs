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
        int myrotat = 90;
        Vector3 newrotation = transform.eulerAngles;
        float t;
        newrotation.x = t = myrotat;
        transform.eulerAngles = newrotation;
        int myrotat2 = 180;
        Vector3 newrotation2 = transform.eulerAngles;
        float t2;
        newrotation2.y = t2 = myrotat2;
        transform.eulerAngles = newrotation2;
        X = transform.localScale.x;
        Xpos = transform.position.x;
        Ypos = transform.position.y;
    }
    
    /// <summary>
    /// Only vertical mode moves, so with Vert false the object stays put.
    /// </summary>
    public void Update()
    {
        if(Vert)
        {
            // It falls step per frame until it is maxAmount below its start height, then stops.
            if(!(transform.position.y > Ypos - maxAmount))
            {
                max = true;
            }
            else
            {
                // Cleared only back at or above the start height.
                if(!(transform.position.y < Ypos))
                {
                    max = false;
                }
            }
        }
        if(Vert && !(max))
        {
            float t;
            Vector3 tmpvert;
            t = transform.position.y - step;
            tmpvert = transform.position;
            tmpvert.y = t;
            transform.position = tmpvert;
        }
    }
}
