using UnityEngine;
using UnityEngine.UI;


public class HealthController : MonoBehaviour {

    Text text;
    public int valor;

    // Use this for initialization
    void Start () {
    text = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
            // Looks up "Personaje" every frame, so that object with a MovePlayers must exist.
            valor = GameObject.Find("Personaje").GetComponent<MovePlayers>().life;
            text.text = valor.ToString();
    }

    }
