using UnityEngine;
using UnityEngine.UI;

public class volverNegro : MonoBehaviour {
	public  float  alpha;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (isActiveAndEnabled){
					// At 0.2 per second, the black overlay goes from clear to opaque in 5 seconds.
					alpha+=0.2f*Time.deltaTime;
					Color fadedBlack = new Color (0, 0, 0, alpha);
					GetComponent<Image>().color= fadedBlack;
					Destroy(this.gameObject,7);
		}
	}
}
