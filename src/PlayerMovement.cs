using UnityEngine;

[System.Serializable]
public class PlayerMovement : MonoBehaviour
{
    public float X;
    public void Start()
    {
        // Keeping the starting scale stops repeated flips from compounding.
        X = transform.localScale.x;
    }
    
    public void Update()
    {
        // A wins when both keys are held. With neither, the last facing is kept. D mirrors.
        if(Input.GetKey("a"))
        {
            float t;
            Vector3 tmpvert;
            t = X;
            tmpvert = transform.localScale;
            tmpvert.x = t;
            transform.localScale = tmpvert;
        }
        else
        {
            if(Input.GetKey("d"))
            {
                float t2;
                Vector3 tmpvert2;
                t2 = -X;
                tmpvert2 = transform.localScale;
                tmpvert2.x = t2;
                transform.localScale = tmpvert2;
            }
        }
    }
}
