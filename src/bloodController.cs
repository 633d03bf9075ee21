/*
 * Removes the blood effect 0.2 seconds after its first frame.
 */
using UnityEngine;

public class bloodController : MonoBehaviour {


	void Start () {
	
	}

	void Update () {
		Destroy (gameObject, 0.2f);
	}
}
