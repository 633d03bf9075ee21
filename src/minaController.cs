/*
 * Mine that goes off when an object tagged "Enemy" touches it: it spawns the shockwave, explosion
 * and scorch prefabs at its own position and rotation, then destroys itself. Later contacts
 * between its capsule collider and the box collider of an object tagged "personaje" are ignored.
 */
using UnityEngine;
using System.Collections;

public class minaController : MonoBehaviour {

	public GameObject ondaExpansiva;
	public GameObject explosion;
	public GameObject chamusque;

	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "Enemy") {
			StartCoroutine(esperar());
			Instantiate(ondaExpansiva, transform.position ,transform.rotation);
			Instantiate(explosion, transform.position ,transform.rotation);
			Instantiate(chamusque, transform.position ,transform.rotation);
			Destroy(this.gameObject);
		}
		if(col.gameObject.tag=="personaje"){
			Physics.IgnoreCollision(col.gameObject.GetComponent<BoxCollider>(),GetComponent<CapsuleCollider>());
		}
	}
	IEnumerator esperar()
	{
		yield return new WaitForSeconds(1f);

	}

}
