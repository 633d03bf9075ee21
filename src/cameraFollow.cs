using UnityEngine;

public class cameraFollow : MonoBehaviour {

	public GameObject target;
	public Vector3 offset = new Vector3 (0f, 0f, 0f);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
	
		if (target) 
		{
			// Height is fixed at 3; only x and z follow the target plus offset, and offset.y is
			// ignored.
			transform.position = new Vector3 ((target.transform.position.x + offset.x), 3f, (target.transform.position.z + offset.z));
		}

	}
}
