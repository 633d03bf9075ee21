using UnityEngine;

public class hitSangre : MonoBehaviour {

	public bool activar = false;
	// Use this for initialization
	void Start () {
		// Inactive objects get no Update, so the check below only runs after other code turns this
		// object back on.
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

			if (activar == false) 
			{
				gameObject.SetActive (true);

			}
		
	}
}
