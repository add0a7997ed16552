/*
 * Toggles the material color between black and yellow every 2 seconds, starting with black.
 */
using UnityEngine;

[System.Serializable]
public class changecolor : MonoBehaviour
{
    public float timer = 2;
    public bool isblack;
    public void Update()
    {
        timer -= Time.deltaTime;
        if(!(timer > 0))
        {
            // Adding 2 instead of resetting keeps the overshoot, so -0.1 becomes 1.9 and the
            // period stays 2 seconds.
            timer += 2;
            if(!(isblack))
            {
                GetComponent<Renderer>().material.color = Color.black;
                isblack = true;
            }
            else
            {
                if(isblack)
                {
                    GetComponent<Renderer>().material.color = Color.yellow;
                    isblack = false;
                }
            }
        }
    }
}
