using UnityEngine;
using UnityEngine.UI;

public class kevlarController : MonoBehaviour {

	Text text;
	public int valor = 50; //Se hace public para que se pueda consultar en el nivel editor

	public GameObject menuKevlar;
	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();

	}
	
	// Update is called once per frame
	void Update () {
		
		// Once valor reaches 0 or less, the armour menu hides and the vest flag on "Personaje" is
		// cleared on every frame that follows.
		text.text = valor.ToString ();

		if (valor <= 0) {
			
			menuKevlar.SetActive (false);
			GameObject.Find ("Personaje").GetComponent<MovePlayers> ().tieneChaleco = false;


		}

	}
}
