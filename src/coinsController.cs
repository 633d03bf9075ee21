using UnityEngine;
using UnityEngine.UI;

public class coinsController : MonoBehaviour {

	Text text;
	public int valor; //Se hace public para que se pueda consultar en el nivel editor
	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Read from PlayerPrefs each frame so coin changes made elsewhere show at once; a missing
		// key shows 0.
		valor = PlayerPrefs.GetInt ("Monedas");
		text.text = valor.ToString ();

	}
}
