/*
 * Spawns the prefab at a random x in [-14, 14] at height 14, then latches until this object's
 * floored x is at or below max.
 */
using UnityEngine;

[System.Serializable]
public class DropCandy : MonoBehaviour
{
    public GameObject prefab;
    public float randomno;
    public float candy_pos;
    public bool droped;
    public float max;
    public DropCandy() { }
    public void Start()
    {
    }
    
    public void Update()
    {
        candy_pos = Random.Range(-14f, 14f);
        randomno = Random.Range(1f, 10f);
        // randomno in [1, 10] must reach 8, which happens on about 2 in 9 frames.
        if(!(randomno < 8) && !(droped))
        {
            Vector3 candypos = new Vector3(candy_pos, 14f, 1f);
            Instantiate(prefab, candypos, Quaternion.identity);
            droped = true;
        }
        if(droped)
        {
            if(!(Mathf.FloorToInt((transform.position.x)) > max))
            {
                droped = false;
            }
        }
    }
}
