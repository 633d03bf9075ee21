/*
 * Bait object whose sprite steps from b4 to b1 as life falls; it is destroyed at zero or below.
 */
using UnityEngine;

public class carneController : MonoBehaviour {

	public int life = 10;
	public Sprite b4, b3, b2, b1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Sprites change only when life equals exactly 8, 6, 4 or 2.
		if (life == 8) 
		{
			GetComponent<SpriteRenderer> ().sprite = b4;
		}
		else if (life == 6) 
		{
			GetComponent<SpriteRenderer> ().sprite = b3;
		}
		else if (life == 4) 
		{
			GetComponent<SpriteRenderer> ().sprite = b2;
		}
		else if (life == 2) 
		{
			GetComponent<SpriteRenderer> ().sprite = b1;
		}
		else if (life <= 0) 
		{
			Destroy (gameObject);
		}


	}



}
