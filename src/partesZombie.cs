using UnityEngine;

public class partesZombie : MonoBehaviour {
	public float alpha = 1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// At 0.15 per second, alpha falls from 1 to zero in about 6.7 seconds.
		alpha -= 0.15f *Time.deltaTime;
		Color faded = new Color (1, 1, 1, alpha);
		GetComponent<SpriteRenderer>().color= faded;
		Destroy(this.gameObject,7);
	}
}
