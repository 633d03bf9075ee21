/*
 * Moves a bullet along its local down axis and damages Enemy-tagged objects it hits. It disappears
 * on hitting an enemy or a cubierta-tagged barrier.
 */
using UnityEngine;

public class bulletController : MonoBehaviour {

	public float speed;

	public GameObject blood;
	public int dano = 1;
	void Start () {
	
	}

	void Update () {
		transform.Translate (Vector3.down * speed * Time.deltaTime);
		Destroy (gameObject, 0.5f);
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Enemy") 
		{
			Destroy (gameObject);
			col.gameObject.GetComponent<zombieController> ().life -= dano;
			Instantiate (blood, col.gameObject.transform.position, blood.transform.rotation);
		}
		if (col.gameObject.tag == "cubierta") 
		{
			Destroy (gameObject);

		}

		if (col.gameObject.tag == "Limite") {
			// Limite-tagged colliders are ignored from then on, so the bullet passes through them.
			Physics.IgnoreCollision (col.gameObject.GetComponent<Collider>(), gameObject.GetComponent<Collider>());
		}

	}
}
