using UnityEngine;

[System.Serializable]
public class MovingWitch : MonoBehaviour
{
    private float Xpos;
    private float Ypos;
    private float X;
    private float Y;
    private bool max = false;
    public bool Vert;
    public int maxAmount;
    public float step;
    public float randomno;
    public GameObject pumpkin;
    public DropPumpkin dp;
    public void Start()
    {
        // A Witch-tagged object carrying DropPumpkin must exist, or Start or Update throws.
        pumpkin = GameObject.FindGameObjectWithTag("Witch");
        dp = (DropPumpkin)pumpkin.GetComponent(typeof(DropPumpkin));
        X = transform.localScale.x;
        Xpos = transform.position.x;
        Ypos = transform.position.y;
    }
    
    public void Update()
    {
        // These ramps run per frame, so 100000 frames add 1 to step and take 1 from dp.speed.
        step += 0.00001f;
        dp.speed = dp.speed - 0.00001f;
        if(Vert)
        {
            if(!(transform.position.y < Ypos + maxAmount))
            {
                randomno = Random.Range(1f, 10f);
                max = true;
            }
            else
            {
                if(!(transform.position.y > Ypos))
                {
                    max = false;
                }
            }
        }
        else
        {
            // At the right bound the return leg starts, and how it returns is rolled once here.
            if(!(transform.position.x < Xpos + maxAmount))
            {
                randomno = Random.Range(1f, 10f);
                max = true;
            }
            else
            {
                // Cleared only at or left of the start.
                if(!(transform.position.x > Xpos))
                {
                    max = false;
                }
            }
        }
        if(Vert)
        {
            if(!(max))
            {
                float t;
                Vector3 tmpvert;
                t = transform.position.y + step;
                tmpvert = transform.position;
                tmpvert.y = t;
                transform.position = tmpvert;
            }
            else
            {
                float t;
                Vector3 tmpvert;
                t = transform.position.y - step;
                tmpvert = transform.position;
                tmpvert.y = t;
                transform.position = tmpvert;
            }
        }
        else
        {
            if(!(max))
            {
                float t;
                Vector3 tmpvert;
                t = transform.position.x + step;
                tmpvert = transform.position;
                tmpvert.x = t;
                transform.position = tmpvert;
                float t2;
                Vector3 tmpvert2;
                // Negative scale mirrors the sprite while heading right. The return leg restores
                // X.
                t2 = -X;
                tmpvert2 = transform.localScale;
                tmpvert2.x = t2;
                transform.localScale = tmpvert2;
            }
            else
            {
                float t3;
                Vector3 tmpvert3;
                float t4;
                Vector3 tmpvert4;
                // Above 5 it snaps back to start and moves dp's drop spot there, so DropPumpkin's
                // floored match drops at the start.
                if(!(randomno <= 5))
                {
                    t3 = Xpos;
                    tmpvert3 = transform.position;
                    tmpvert3.x = t3;
                    transform.position = tmpvert3;
                    dp.droping_pos = Xpos;
                }
                else
                {
                    // At 5 or below it walks back left by step each frame.
                    if(!(randomno > 6))
                    {
                        t4 = transform.position.x - step;
                        tmpvert4 = transform.position;
                        tmpvert4.x = t4;
                        transform.position = tmpvert4;
                    }
                }
                float t5;
                Vector3 tmpvert5;
                t5 = X;
                tmpvert5 = transform.localScale;
                tmpvert5.x = t5;
                transform.localScale = tmpvert5;
            }
        }
    }
}
