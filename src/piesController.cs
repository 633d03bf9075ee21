using UnityEngine;

public class piesController : MonoBehaviour {
	private Animator anim;
	private bool Pquieto;
	private bool pizquierda;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// This copies the player's idle and left-facing flags into this Animator every frame. It
		// needs an object named Personaje.
		Pquieto = GameObject.Find ("Personaje").GetComponent<MovePlayers>().quieto;
		pizquierda =  GameObject.Find ("Personaje").GetComponent<MovePlayers>().moveIzquierda;
		anim.SetBool("quieto",Pquieto);
		anim.SetBool("izquierda",pizquierda);
	}

}
