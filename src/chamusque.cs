using UnityEngine;

public class chamusque : MonoBehaviour {

	public float alpha = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Fades by 0.1 alpha per second, so it reaches zero after about 10 s, yet the object is
		// destroyed at 8 s.
		alpha -= 0.1f * Time.deltaTime;
		Color col = new Color (1f, 1f, 1f, alpha);
		GetComponent<SpriteRenderer> ().color = col;
		Destroy (gameObject, 8f);
	}
}
