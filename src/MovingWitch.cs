/*
 * Moves this object by step per frame between its start and a point maxAmount units up or right.
 * Over time it speeds itself up and slows the DropPumpkin on the Witch-tagged object. On the
 * horizontal path, reaching the far end draws randomno, which decides between snapping back to the
 * start and walking back. Facing is set by flipping the x scale.
 */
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
        pumpkin = GameObject.FindGameObjectWithTag("Witch");
        // Needs an object tagged Witch that carries a DropPumpkin, because dp is written every
        // frame.
        dp = (DropPumpkin)pumpkin.GetComponent(typeof(DropPumpkin));
        X = transform.localScale.x;
        Xpos = transform.position.x;
        Ypos = transform.position.y;
    }
    
    public void Update()
    {
        // Both values drift by 0.00001 per frame, so after 100000 frames step has grown by 1 and
        // dp.speed has shrunk by 1.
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
            if(!(transform.position.x < Xpos + maxAmount))
            {
                randomno = Random.Range(1f, 10f);
                max = true;
            }
            else
            {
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
                Vector3 tmpvert;
                tmpvert = transform.position;
                tmpvert.y = transform.position.y + step;
                transform.position = tmpvert;
            }
            else
            {
                Vector3 tmpvert;
                tmpvert = transform.position;
                tmpvert.y = transform.position.y - step;
                transform.position = tmpvert;
            }
        }
        else
        {
            if(!(max))
            {
                Vector3 tmpvert;
                tmpvert = transform.position;
                tmpvert.x = transform.position.x + step;
                transform.position = tmpvert;
                Vector3 tmpvert2;
                tmpvert2 = transform.localScale;
                // The forward move uses the negated starting x scale, and the return restores the
                // original.
                tmpvert2.x = -X;
                transform.localScale = tmpvert2;
            }
            else
            {
                Vector3 tmpvert3;
                Vector3 tmpvert4;
                // Above 5, for example 7.3, the object jumps to Xpos and the next drop is
                // retargeted there. On the next frame x <= Xpos, which clears max.
                if(!(randomno <= 5))
                {
                    tmpvert3 = transform.position;
                    tmpvert3.x = Xpos;
                    transform.position = tmpvert3;
                    dp.droping_pos = Xpos;
                }
                else
                {
                    // This is reached only when randomno is at most 5, so the test always passes
                    // and the object walks left by step until x <= Xpos.
                    if(!(randomno > 6))
                    {
                        tmpvert4 = transform.position;
                        tmpvert4.x = transform.position.x - step;
                        transform.position = tmpvert4;
                    }
                }
                Vector3 tmpvert5;
                tmpvert5 = transform.localScale;
                tmpvert5.x = X;
                transform.localScale = tmpvert5;
            }
        }
    }
}
