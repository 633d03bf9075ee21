/*
 * Removes the explosion object 1.8 seconds after it starts.
 */
using UnityEngine;

public class explosionController : MonoBehaviour {


	void Start () 
	{
		Destroy (gameObject, 1.8f);
	}

}
