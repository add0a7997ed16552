/*
 * Patrols this object along y or x between its start point and start plus maxAmount, at a step
 * that grows every frame while the DropPumpkin on the Witch-tagged object slows. Horizontally it
 * mirrors the sprite by flipping scale x, and at the far end a random roll picks snapping home or
 * walking back.
 */
using UnityEngine;

[System.Serializable]
public class mehal_man_running : MonoBehaviour 
{
	float Xpos;
	float Ypos;
	float X;
	float Y;
	bool max;
	public bool Vert;
	public int maxAmount;
	public float step;
	public  float randomno;
	public GameObject pumpkin;
	public  DropPumpkin dp;


	public void Start () {
		pumpkin = GameObject.FindWithTag("Witch");
		// Start needs an object tagged Witch that holds a DropPumpkin, since every Update writes
		// to dp.
		dp = (DropPumpkin)pumpkin.GetComponent("DropPumpkin");
		X = transform.localScale.x;
		Xpos = transform.position.x;
		Ypos = transform.position.y;
	}

	// Update is called once per frame
	public void Update () {
		// Both values drift by 0.00001 per frame, so after 1000 frames step has grown by 0.01.
		step += 0.00001f;
		dp.speed = dp.speed - 0.00001f;


		if (Vert)
		{
			if (transform.position.y >= (Ypos + maxAmount)) 
			{
				randomno = Random.Range(1f,10f);
				max = true;
			}
			else if (transform.position.y <= Ypos)
				max = false;
		}
		else
		{
			if (transform.position.x >= (Xpos + maxAmount)) 
			{
				randomno = Random.Range(1f,10f);
				max = true;
			}
			else if (transform.position.x <= Xpos)
				max = false;
		}

		if (Vert)
		{
			if (!max)
			{
				Vector3 pos = transform.position;
				pos.y = transform.position.y + step;		
				transform.position = pos;
			}
			else
			{
				Vector3 pos = transform.position;
				pos.y = transform.position.y - step;	
				transform.position = pos;
			}
		}
		else
		{
			if (!max)
			{
				Vector3 pos = transform.position;
				pos.x = transform.position.x + step;		
				transform.position = pos;
				
				Vector3 newS = transform.localScale;
				
				newS.x = -X;
				
				transform.localScale = newS;
			}
			else
			{
				// randomno is drawn from 1 to 10; above 5 the object jumps straight to Xpos, and
				// on the next frame that position clears max.
				if (randomno > 5)
				{
					Vector3 pos = transform.position;
					pos.x = Xpos;		
					transform.position = pos;
					dp.droping_pos = Xpos;
				}
				else if (randomno <= 6)
				{
					Vector3 pos = transform.position;
					pos.x = transform.position.x - step;		
					transform.position = pos;
				}
				Vector3 newS = transform.localScale;
				
				newS.x = X;
				
				transform.localScale = newS;
			}
		}
	}
}
