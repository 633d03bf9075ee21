using UnityEngine;
using UnityEngine.UI;

public class ScoreController : MonoBehaviour {


    Text text;
    public int valor;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame, so setting valor is enough to update the label.
        text.text = valor.ToString();
    }
}
