/*
 * Drives the in-game UI: pausing into the options menu and resuming, muting, leaving to the main
 * menu or reloading the VJS scene, placing mines, meat and barriers at the Personaje object, and
 * choosing English or Spanish labels. Trap stock lives in PlayerPrefs under cantMinas, cantCarne
 * and cantCubiertas. Each placement decrements and saves its count, then calcularTrampas rebuilds
 * the button states from the stored values. Pausing works through Time.timeScale and
 * AudioListener.volume, which resuming and leaving restore.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menuMuerte : MonoBehaviour {

	public GameObject menuOpciones, joystickIzquierdo, joystickDerecho, botonOpciones, botonCubierta, botonMina, botonCarne;
	public GameObject mina;
	private bool muteado;
	public Text muteText;
	public GameObject cubierta;
	public GameObject botonRecargar;
	public GameObject carne;
	public GameObject txtCantCubiertas, txtCantMinas, txtCantCarne;
	public Text txtExitM , txtExitOp , txtContinue , txtScore , txtBestScore , txtYouGet , txtCoins;


	// Use this for initialization
	void Start () {
	
		calcularTrampas ();
		setearIdioma ();

	}

	public void goToHome()
	{
		// Restores time and sound here because the options menu leaves both at 0, and both are
		// global, so they persist across scene loads.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		SceneManager.LoadScene ("menuPrincipal");
		// Sets the velocidad, chaleco and masSalud keys back to 0 on leaving; restartLevel does
		// the same.
		PlayerPrefs.SetInt ("velocidad", 0);
		PlayerPrefs.SetInt ("chaleco", 0);
		PlayerPrefs.SetInt ("masSalud", 0);
	}

	public void restartLevel()
	{
		SceneManager.LoadScene ("VJS");
		PlayerPrefs.SetInt ("velocidad", 0);
		PlayerPrefs.SetInt ("chaleco", 0);
		PlayerPrefs.SetInt ("masSalud", 0);
	}

	public void irAOpciones()
	{
		// With timeScale at 0, movement scaled by deltaTime and the WaitForSeconds in Wave_Spawner
		// both stop until backToGame.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		menuOpciones.SetActive (true);

		joystickIzquierdo.SetActive (false);
		joystickDerecho.SetActive (false);

		botonCubierta.SetActive (false);
		botonMina.SetActive (false);
		botonCarne.SetActive (false);
		botonRecargar.SetActive (false);
	}

	public void backToGame()
	{
		// muteado keeps a user's mute in force when resuming.
		if (muteado == false) 
		{
			AudioListener.volume = 1;
		}
		Time.timeScale = 1;
		menuOpciones.SetActive (false);

		joystickIzquierdo.SetActive (true);
		joystickDerecho.SetActive (true);

		botonOpciones.SetActive (true);

		botonCubierta.SetActive (true);
		botonMina.SetActive (true);
		botonCarne.SetActive (true);
		botonRecargar.SetActive (true);

	}

	public void colocarMina()
	{
		int minasRestantes = PlayerPrefs.GetInt ("cantMinas");

		// With no stock left, nothing is placed and the stored count stays unchanged.
		if (minasRestantes > 0) 
		{

			minasRestantes -= 1;
			PlayerPrefs.SetInt ("cantMinas", minasRestantes);
			calcularTrampas ();
			// The trap is placed at the position and rotation of the object named Personaje.
			Instantiate (mina, GameObject.Find("Personaje").transform.position, GameObject.Find("Personaje").transform.rotation);
		}


	}

	public void colocarCarne()
	{
		int carneRestantes = PlayerPrefs.GetInt ("cantCarne");

		if (carneRestantes > 0) 
		{

			carneRestantes -= 1;
			PlayerPrefs.SetInt ("cantCarne", carneRestantes);
			calcularTrampas ();
			Instantiate (carne, GameObject.Find("Personaje").transform.position, GameObject.Find("Personaje").transform.rotation);
		}
	}


	public void colocarCubierta()
	{
		int cubiertasRestantes = PlayerPrefs.GetInt ("cantCubiertas");

		if (cubiertasRestantes > 0) 
		{
			
			cubiertasRestantes -= 1;
			PlayerPrefs.SetInt ("cantCubiertas", cubiertasRestantes);
			calcularTrampas ();
			Instantiate (cubierta, GameObject.Find("Personaje").transform.position, GameObject.Find("Personaje").transform.rotation);
		}

	}

	/// <summary>
	/// Reads all three stored counts. A count of 0 disables its button and hides its counter; any
	/// other value enables both and shows the number. A missing key reads as 0, so its button is
	/// disabled.
	/// </summary>
	public void calcularTrampas()
	{
		int cubiertasRestantes = PlayerPrefs.GetInt ("cantCubiertas");
		int minasRestantes = PlayerPrefs.GetInt ("cantMinas");
		int carneRestantes = PlayerPrefs.GetInt ("cantCarne");

		if (cubiertasRestantes == 0)
		{
			botonCubierta.GetComponent<Button> ().interactable = false;
			txtCantCubiertas.SetActive (false);
		}
		else 
		{
			botonCubierta.GetComponent<Button> ().interactable = true;
			txtCantCubiertas.SetActive (true);
			txtCantCubiertas.GetComponent<Text> ().text = cubiertasRestantes.ToString ();

		}


		if (minasRestantes == 0)
		{
			botonMina.GetComponent<Button> ().interactable = false;
			txtCantMinas.SetActive (false);
		}
		else 
		{
			botonMina.GetComponent<Button> ().interactable = true;
			txtCantMinas.SetActive (true);
			txtCantMinas.GetComponent<Text> ().text = minasRestantes.ToString ();
		}


		if (carneRestantes == 0) 
		{
			botonCarne.GetComponent<Button> ().interactable = false;
			txtCantCarne.SetActive (false);
		}
		else 
		{
			botonCarne.GetComponent<Button> ().interactable = true;
			txtCantCarne.SetActive (true);
			txtCantCarne.GetComponent<Text> ().text = carneRestantes.ToString ();

		}

		if (carneRestantes == 0) 
		{
			botonCarne.GetComponent<Button> ().interactable = false;
			txtCantCarne.SetActive (false);
		}
		else 
		{
			botonCarne.GetComponent<Button> ().interactable = true;
			txtCantCarne.SetActive (true);
			txtCantCarne.GetComponent<Text> ().text = carneRestantes.ToString ();

		}
	}

	/// <summary>
	/// Toggles between silent and full volume and records the choice in muteado for backToGame.
	/// </summary>
	public void mutear()
	{
		
		if (muteado == false) 
		{
			AudioListener.volume = 0;
			muteText.text = "AUDIO : OFF";
			muteado = true;
		}
		else 
		{
			AudioListener.volume = 1;
			muteText.text = "AUDIO : ON";
			muteado = false;
		}
	}

	public void setearIdioma()
	{
		// A missing idioma key reads as 0, giving English; values other than 0 and 1 leave the
		// labels as they are.
		int idiomaElegido = PlayerPrefs.GetInt ("idioma");
		if (idiomaElegido == 0) 
		{
			txtExitM.text = "EXIT";
			txtExitOp.text = "EXIT";
			txtContinue.text = "CONTINUE";
			txtScore.text = "SCORE:";
			txtBestScore.text = "BEST SCORE:";
			txtYouGet.text = "YOU GET:";
			txtCoins.text = "COINS";
		}
		else if (idiomaElegido == 1) 
		{
			txtExitM.text = "SALIR";
			txtExitOp.text = "SALIR";
			txtContinue.text = "CONTINUAR";
			txtScore.text = "PUNTAJE:";
			txtBestScore.text = "MEJOR PUNTAJE:";
			txtYouGet.text = "OBTUVISTE:";
			txtCoins.text = "MONEDAS";

		}
	}

}
