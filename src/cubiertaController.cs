/*
 * Barrier that loses one resistance and takes one life from the zombie on each enemy contact. An
 * OndaExpansiva hit takes 10, and the barrier is destroyed once resistance reaches zero.
 */
using UnityEngine;

public class cubiertaController : MonoBehaviour {

	public bool chocando;
	public int resistencia = 2;
	public Sprite imagen;

	void OnCollisionEnter(Collision col)
	{
		// chocando blocks further enemy hits until an enemy's contact ends.
		if (col.gameObject.tag == "Enemy" && chocando == false) 
		{
			chocando = true;
			resistencia--;
			gameObject.GetComponent<SpriteRenderer> ().sprite = imagen;
			col.gameObject.GetComponent<zombieController> ().life--;

		}
		if (col.gameObject.tag == "OndaExpansiva") 
		{
			resistencia -= 10;
		}
	}

	void OnCollisionExit(Collision col)
	{
		if (col.gameObject.tag == "Enemy") 
		{
			chocando = false;
		}
	}

	void Update () {
		if (resistencia <= 0) 
		{
			Destroy (gameObject);
		}
	}
}
