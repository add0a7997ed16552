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
        candy_pos = Random.Range((float) - 14f, (float) 14f);
        randomno = Random.Range((float) 1f, (float) 10f);
        // Range 1 to 10 gives about a 2 in 9 chance per frame of dropping, and only while droped
        // is clear.
        if(!(randomno < 8) && !(droped))
        {
            GameObject instanceCandy;
            Vector3 candypos = new Vector3(candy_pos, (float) 14f, (float) 1f);
            instanceCandy = (GameObject)Instantiate(prefab, candypos, Quaternion.identity);
            droped = true;
        }
        if(droped)
        {
            // The flag clears only once this object's floored x is at or below max.
            if(!(Mathf.FloorToInt((transform.position.x)) > max))
            {
                droped = false;
            }
        }
    }
}
