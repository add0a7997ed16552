/*
 * Drops a random item below this object at a planned x, then plans the next drop ahead of the
 * direction it is travelling. max is set near the right edge and cleared near the left. A drop
 * fires when the floored current x equals the floored planned x. droping_pos is public, and
 * MovingWitch also overwrites it.
 */
using UnityEngine;

[System.Serializable]
public class DropPumpkin : MonoBehaviour
{
    public GameObject prefab;
    public GameObject candy;
    public GameObject bomb;
    public GameObject prefab_watermelon;
    public float speed;
    public bool max;
    public float droping_pos;
    private float previous_pos;
    /// <summary>
    /// Starts true, so the first frame drops at the starting x.
    /// </summary>
    private bool drop_pumpkin = true;
    public void Start()
    {
        droping_pos = transform.position.x;
    }
    
    public void Update()
    {
        // With speed 4, floor(x) >= 10 marks the right edge and floor(x) <= -10 the left edge.
        if(!(Mathf.FloorToInt((transform.position.x)) < 14 - speed))
        {
            max = true;
        }
        if(!(Mathf.FloorToInt((transform.position.x)) > -14 + speed))
        {
            max = false;
        }
        if(Mathf.FloorToInt(droping_pos) == Mathf.FloorToInt((transform.position.x)))
        {
            drop_pumpkin = true;
        }
        if(drop_pumpkin)
        {
            drop_pumpkin = false;
            Vector3 pumpkinpos = new Vector3(droping_pos, transform.position.y - 1.5f, transform.position.z);
            // pump_sp is in [1, 10]. Below 4 it spawns a pumpkin, 5 to under 8 a watermelon, 8 to
            // under 9 candy, and 9 and up candy plus a bomb. Values from 4 to under 5 spawn
            // nothing, but the next drop is still planned.
            float pump_sp = Random.Range(1f, 10f);
            if(!(pump_sp >= 4))
            {
                Instantiate(prefab, pumpkinpos, Quaternion.identity);
                GetComponent<AudioSource>().Play();
            }
            else
            {
                if(!(pump_sp < 5) && !(pump_sp >= 8))
                {
                    Instantiate(prefab_watermelon, pumpkinpos, Quaternion.identity);
                    GetComponent<AudioSource>().Play();
                }
                else
                {
                    if(!(pump_sp < 8) && !(pump_sp >= 9))
                    {
                        Instantiate(candy, pumpkinpos, Quaternion.identity);
                        GetComponent<AudioSource>().Play();
                    }
                    else
                    {
                        if(!(pump_sp < 9))
                        {
                            Instantiate(candy, pumpkinpos, Quaternion.identity);
                            Instantiate(bomb, pumpkinpos, Quaternion.identity);
                            GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
            if(!(max))
            {
                // Example: with x 2 and speed 4, the next drop x falls in [4, 6].
                droping_pos = Random.Range(transform.position.x + speed / 2, transform.position.x + speed);
            }
            if(max)
            {
                droping_pos = Random.Range(transform.position.x - speed, transform.position.x - speed / 2);
            }
        }
    }
}
