/*
 * Drives the main menu scene: Start activates Play Games, requests banner, interstitial and
 * rewarded-video ads, starts a repeating light-flicker coroutine and the music, signs in for the
 * leaderboard and applies the stored language. UI buttons call the public methods, which switch
 * panels and run a store. The shared state lives in PlayerPrefs: the coin balance "Monedas",
 * ownership flags, trap counts, the equipped weapon "Tipo Arma" and the language "idioma". Each
 * buy method checks the balance, subtracts the price, stores a flag or count and redraws the
 * affected buttons, while the two ad callbacks add coins to the same balance. Keys that were never
 * written read as 0, so a new player starts in English with the first weapon slot equipped, no
 * coins and no items.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;
using GooglePlayGames;

/// <summary>
/// Holds no state of its own beyond scene references, the mute flag and the ad objects; everything
/// that must survive a scene change is read from and written to PlayerPrefs on each call.
/// </summary>
public class menuPrincipal : MonoBehaviour {

    /// <summary>
    /// Panels toggled by the goTo methods; menuPanel and getMonedas are shown by goToStore and
    /// hidden again only by goToMenuPrincipal.
    /// </summary>
    public GameObject menuInicial, menuTienda, menusalud, menuGetCoins, menuTrampas, menuPanel, getMonedas, cargando, infoPanel, infoPanelTexto, luzOscuridad;
    /// <summary>
    /// Buy buttons are disabled once an item is owned, and equip buttons are enabled only for owned
    /// weapons, health items or traps with a count above zero.
    /// </summary>
    public Button btnComprarM4, btnComprarAK, btnequiparGlock, btnequiparM4, btnequiparAK, btnComprarKevlar, btnComprarSalud, btnComprarMina, btnComprarVelocidad, btnComprarCubierta, btnequiparKevlar, btnequiparSalud, btnequiparVelocidad, btnequiparCubierta, btnequiparMina, btnequiparCarne;
    /// <summary>
    /// Replaced by a new instance on every RequestInterstitial call, so it always refers to the
    /// most recently requested ad.
    /// </summary>
    public InterstitialAd interstitial;
    /// <summary>
    /// Set to the library's shared RewardBasedVideoAd.Instance rather than to a new object, so
    /// every menu instance uses the same rewarded-video object.
    /// </summary>
    public RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// textA, textB and textC are the labels of the three weapon slots and follow the same order as
    /// imageA to imageC and the Glock, M4 and AK equip buttons.
    /// </summary>
    public Text textA, textB, textC, txtMinas, txtCubiertas, txtCarne;
    /// <summary>
    /// Static so that it outlives this component; without it, each load of the menu scene would add
    /// another videoVisto handler to the shared rewarded-video object and one reward would pay out
    /// several times.
    /// </summary>
    public static bool rewardBasedEventHandlersSet = false;
    public Image imageA, imageB, imageC;
    public AudioClip luzSound,soundtrack;
    public AudioSource audioLuz;
    /// <summary>
    /// Tinted translucent red when the matching item is owned, or when the matching trap count is
    /// above zero.
    /// </summary>
    public Image luzCasco, luzFirstAid, luzCubierta, luzMina, luzCarne, luzVelocidad;
    /// <summary>
    /// The P and S stars are switched on in increasing numbers by verInfo to rate the selected
    /// weapon.
    /// </summary>
    public GameObject estrellaP2, estrellaP3, estrellaP4, estrellaS2, estrellaS3, estrellaS4;

    public AudioSource audioS;
    /// <summary>
    /// Tracks whether audioS is stopped; pausarMusica flips it on each call.
    /// </summary>
    public bool audioMute=false;
    public Sprite SprMute;
    public Sprite SprNoMute;

    /// <summary>
    /// Labels rewritten by setearIdioma; the txtPrecio labels also get language-specific font sizes
    /// and positions.
    /// </summary>
    public Text txtStart, txtTienda, txtWeapons, txtHealth, txtTraps, txtGoBack, txtComprarM4, txtComprarAK, txtComprarKevlar, txtComprarFirstAid, txtComprarSpeed, txtComprarCubierta, txtComprarMina, txtComprarCarne, txtEquiparChaleco, txtEquiparFirstAid, txtEquiparSpeed, txtEquiparCubierta, txtRquiparMina, txtEquiparCarne ,txtGetCoins, txtDescargarApp, txtVerVideo,txtInfoHealth, txtPrecioKevlar,txtPrecioHealth,txtPrecioSpeed,txtPrecioCubierta,txtPrecioMina,txtPrecioCarne, txtInfoArmasPoder,txtInfoArmasVelocidad,txtInfoArmasMunicion;

    public GameObject Instructivo;
    public Sprite instrIngles;
    public Sprite instrEspaniol;
    // Use this for initialization
    void Start() {
        // Must run before any Social call below, because it makes Play Games the active Social
        // platform.
        PlayGamesPlatform.Activate();

        RequestBanner();
        RequestInterstitial();
        RequestRewardBasedVideo();
        // Starts the flicker loop before the music; the loop keeps restarting itself for as long
        // as this object lives.
        efectoLuz();

        iniciarMusica();

        iniciarScoreboard();
        setearIdioma();

    }

    public void iniciarScoreboard()
    {
        // The authenticate callback ignores its result, so a failed sign-in leaves the player
        // signed out with no message, and the next abrirScoreboard tries again.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(success => { });
        }
    }

    public void abrirScoreboard()
    {
        // When the player is not signed in, a tap only starts sign-in and the leaderboard is not
        // opened; the player has to tap again after signing in.
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_scoreboard_zombi);
        }
        else
        {
            iniciarScoreboard();
        }
    }


    public void iniciarMusica()
    {
        // Fetches the AudioSource from this object on every call and overwrites the inspector
        // value of audioS.
        audioS = GetComponent<AudioSource>();
        audioS.Play();
    }

    public void pausarMusica()
    {
        // Requires an active object named "mute" with an Image; each call looks it up by name and
        // swaps its sprite to match the new state.
        if (!audioMute)
        {
            audioS.Stop();
            GameObject.Find("mute").GetComponent<Image>().sprite = SprNoMute;
            audioMute = true;
        }
        else
        {
            audioS.Play();
            GameObject.Find("mute").GetComponent<Image>().sprite = SprMute;
            audioMute = false;
        }
          
    }

    /// <summary>
    /// Only ever disables buttons: an owned weapon loses its buy button and an unowned one loses
    /// its equip button. Neither button is set back to interactable here, so re-enabling depends on
    /// the purchase methods.
    /// </summary>
    void comprobarBotones()
    {
        int comprarM4 = PlayerPrefs.GetInt("comprarM4");
        int comprarAK = PlayerPrefs.GetInt("comprarAK");

        if (comprarM4 == 1)
        {
            btnComprarM4.interactable = false;
        }
        else
        {
            btnequiparM4.interactable = false;
        }
        if (comprarAK == 1)
        {
            btnComprarAK.interactable = false;
        }
        else
        {
            btnequiparAK.interactable = false;
        }
    }

    /// <summary>
    /// Same idea as comprobarBotones for the health items, except it also enables the equip button
    /// and tints the matching light for each owned item.
    /// </summary>
    void comprobarTiendaSalud()
    {

        // Translucent red (alpha 70 of 255), the same tint used throughout for owned or equipped
        // items.
        Color rojo = new Color32(231, 0, 0, 70);

        int kevlar = PlayerPrefs.GetInt("chaleco");
        int salud = PlayerPrefs.GetInt("masSalud");
        int speed = PlayerPrefs.GetInt("velocidad");

        if (kevlar == 1)
        {
            btnComprarKevlar.interactable = false;
            btnequiparKevlar.interactable = true;
            luzCasco.color = rojo;
        }
        else
        {
            btnequiparKevlar.interactable = false;
        }

        if (salud == 1)
        {
            btnComprarSalud.interactable = false;
            btnequiparSalud.interactable = true;
            luzFirstAid.color = rojo;
        }
        else
        {
            btnequiparSalud.interactable = false;
        }

        if (speed == 1)
        {
            btnComprarVelocidad.interactable = false;
            btnequiparVelocidad.interactable = true;
            luzVelocidad.color = rojo;
        }
        else
        {
            btnequiparVelocidad.interactable = false;
        }
    }

    public void goToGame()
    {

        // The loading overlay is shown first so it stays visible while "VJS" loads in the
        // background and replaces this scene.
        cargando.SetActive(true);
        SceneManager.LoadSceneAsync("VJS");
    }

    public void goToStore()
    {
        menuInicial.SetActive(false);
        menuTienda.SetActive(true);
        menusalud.SetActive(false);
        menuTrampas.SetActive(false);
        menuPanel.SetActive(true);
        getMonedas.SetActive(true);
        // Weapon buttons are refreshed on each entry into the store, so purchases made elsewhere
        // are reflected here.
        comprobarBotones();
        setearBotonesEquipados();
    }

    public void goToSeccionSalud()
    {
        menuInicial.SetActive(false);
        menuTienda.SetActive(false);
        menusalud.SetActive(true);
        menuTrampas.SetActive(false);

        // Health and trap sections leave menuPanel and getMonedas as goToStore set them, since
        // these are normally opened from inside the store.
        comprobarTiendaSalud();
    }

    public void goToMenuPrincipal()
    {
        menuInicial.SetActive(true);
        menusalud.SetActive(false);
        menuTienda.SetActive(false);
        menuTrampas.SetActive(false);
        menuPanel.SetActive(false);
        getMonedas.SetActive(false);
    }

    public void goToSeccionTrampas()
    {
        menuInicial.SetActive(false);
        menusalud.SetActive(false);
        menuTienda.SetActive(false);
        menuTrampas.SetActive(true);

        // Refreshes the counts and equip buttons whenever the traps section is opened.
        calcularTrampas();
    }

    public void equiparArma()
    {
        // Slot 0 needs no purchase check, so it can always be equipped.
        PlayerPrefs.SetInt("Tipo Arma", 0);

        setearBotonesEquipados();
    }

    public void equiparM4()
    {
        int comprarM4 = PlayerPrefs.GetInt("comprarM4");

        // Without the ownership flag the equipped value is left unchanged, but the slots are still
        // redrawn.
        if (comprarM4 == 1)
        {
            PlayerPrefs.SetInt("Tipo Arma", 1);
        }
        setearBotonesEquipados();
    }

    public void equiparAK()
    {
        int comprarAK = PlayerPrefs.GetInt("comprarAK");

        if (comprarAK == 1)
        {
            PlayerPrefs.SetInt("Tipo Arma", 2);
        }
        setearBotonesEquipados();
    }

    public void calcularTrampas()
    {
        // Counts are read fresh on each call, so buyers can call this right after writing a new
        // count.
        int cantCubierta = PlayerPrefs.GetInt("cantCubiertas");
        int cantMinas = PlayerPrefs.GetInt("cantMinas");
        int cantCarne = PlayerPrefs.GetInt("cantCarne");

        Color rojo = new Color32(231, 0, 0, 70);

        // A zero count disables the equip button but leaves the tint and the count label as they
        // were.
        if (cantCubierta == 0)
        {
            btnequiparCubierta.interactable = false;
        }
        else
        {
            btnequiparCubierta.interactable = true;
            luzCubierta.GetComponent<Image>().color = rojo;
            txtCubiertas.GetComponent<Text>().text = cantCubierta.ToString();

        }
        if (cantMinas == 0)
        {
            btnequiparMina.interactable = false;
        }
        else
        {
            btnequiparMina.interactable = true;
            luzMina.GetComponent<Image>().color = rojo;
            txtMinas.GetComponent<Text>().text = cantMinas.ToString();
        }
        if (cantCarne == 0)
        {
            btnequiparCarne.interactable = false;
        }
        else
        {
            btnequiparCarne.interactable = true;
            luzCarne.GetComponent<Image>().color = rojo;
            txtCarne.GetComponent<Text>().text = cantCarne.ToString();
        }
    }

    /// <summary>
    /// Redraws the three weapon slots from "Tipo Arma". The equipped slot gets the red tint
    /// (rojo) and the EQUIPPED/EQUIPADO label; the other two get the blue tint (azul) and
    /// EQUIP/EQUIPAR. Any value other than 0, 1 or 2 leaves the slots as they are. "idioma" 0 is
    /// English, and any other value is Spanish.
    /// </summary>
    public void setearBotonesEquipados()
    {
        // A missing "Tipo Arma" reads as 0, so the first slot shows as equipped until something
        // else is chosen.
        int tipoArma = PlayerPrefs.GetInt("Tipo Arma");
        int idioma = PlayerPrefs.GetInt("idioma");

        // Translucent blue marks slots that are not equipped, while red marks the equipped one.
        Color azul = new Color32(16, 94, 223, 50);
        Color rojo = new Color32(231, 0, 0, 70);

        if (tipoArma == 0)
        {
            btnequiparGlock.GetComponent<Image>().color = rojo;
            if (idioma == 0)
            {
                textA.text = "EQUIPPED";
            }
            else
            {
                textA.text = "EQUIPADO";
            }


            btnequiparM4.GetComponent<Image>().color = azul;
            if (idioma == 0)
            {
                textB.text = "EQUIP";
            }
            else
            {
                textB.text = "EQUIPAR";
            }
            btnequiparAK.GetComponent<Image>().color = azul;
            if (idioma == 0)
            {
                textC.text = "EQUIP";
            }
            else
            {
                textC.text = "EQUIPAR";
            }

            imageA.color = rojo;
            imageB.color = Color.white;
            imageC.color = Color.white;


        }
        else if (tipoArma == 1)
        {
            btnequiparGlock.GetComponent<Image>().color = azul;
            if (idioma == 0)
            {
                textA.text = "EQUIP";
            }
            else
            {
                textA.text = "EQUIPAR";
            }


            btnequiparM4.GetComponent<Image>().color = rojo;
            if (idioma == 0)
            {
                textB.text = "EQUIPPED";
            }
            else
            {
                textB.text = "EQUIPADO";
            }

            btnequiparAK.GetComponent<Image>().color = azul;
            if (idioma == 0)
            {
                textC.text = "EQUIP";
            }
            else
            {
                textC.text = "EQUIPAR";
            }

            imageA.color = Color.white;
            imageB.color = rojo;
            imageC.color = Color.white;
        }
        else if (tipoArma == 2)
        {
            btnequiparGlock.GetComponent<Image>().color = azul;
            if (idioma == 0)
            {
                textA.text = "EQUIP";
            }
            else
            {
                textA.text = "EQUIPAR";
            }


            btnequiparM4.GetComponent<Image>().color = azul;
            if (idioma == 0)
            {
                textB.text = "EQUIP";
            }
            else
            {
                textB.text = "EQUIPAR";
            }

            btnequiparAK.GetComponent<Image>().color = rojo;
            if (idioma == 0)
            {
                textC.text = "EQUIPPED";
            }
            else
            {
                textC.text = "EQUIPADO";
            }

            imageA.color = Color.white;
            imageB.color = Color.white;
            imageC.color = rojo;
        }
    }

    public void comprarM4()
    {
        // Example: with 1400 coins, 1400 >= 1300, so the balance becomes 100 and "comprarM4" is
        // set to 1; with 1200 coins nothing changes and the button stays enabled.
        int monizas = PlayerPrefs.GetInt("Monedas");
        int precioM4 = 1300;

        if (monizas >= precioM4)
        {
            monizas -= precioM4;
            PlayerPrefs.SetInt("Monedas", monizas);
            // The buttons are switched here directly, because comprobarBotones only runs on
            // entering the store.
            btnComprarM4.interactable = false;
            btnequiparM4.interactable = true;
            // Buying does not equip; the player still has to press the equip button, which then
            // passes equiparM4's ownership check.
            PlayerPrefs.SetInt("comprarM4", 1);
        }
    }

    public void comprarAK()
    {
        // Same flow as comprarM4 at 2500 coins; for example, 3000 coins leave 500 and set
        // "comprarAK".
        int monizas = PlayerPrefs.GetInt("Monedas");
        int precioAK = 2500;

        if (monizas >= precioAK)
        {
            monizas -= precioAK;
            PlayerPrefs.SetInt("Monedas", monizas);
            btnComprarAK.interactable = false;
            btnequiparAK.interactable = true;
            PlayerPrefs.SetInt("comprarAK", 1);
        }
    }

    /// <summary>
    /// Buys the kevlar flag "chaleco" for 50 coins; the equip button and light change here at once,
    /// and comprobarTiendaSalud shows the same state later.
    /// </summary>
    public void comprarChaleco()
    {
        int monizas = PlayerPrefs.GetInt("Monedas");
        Color rojo = new Color32(231, 0, 0, 70);

        int precio = 50;

        if (monizas >= precio)
        {
            monizas -= precio;
            PlayerPrefs.SetInt("Monedas", monizas);
            PlayerPrefs.SetInt("chaleco", 1);
            btnComprarKevlar.interactable = false;
            btnequiparKevlar.interactable = true;
            luzCasco.color = rojo;

        }
    }

    /// <summary>
    /// Buys the "masSalud" flag for 100 coins and updates the first-aid buttons and light the same
    /// way.
    /// </summary>
    public void comprarSalud()
    {
        int monizas = PlayerPrefs.GetInt("Monedas");
        Color rojo = new Color32(231, 0, 0, 70);

        int precio = 100;

        if (monizas >= precio)
        {
            monizas -= precio;
            PlayerPrefs.SetInt("Monedas", monizas);
            PlayerPrefs.SetInt("masSalud", 1);
            btnComprarSalud.interactable = false;
            btnequiparSalud.interactable = true;
            luzFirstAid.color = rojo;


        }
    }

    /// <summary>
    /// Buys the "velocidad" flag for 200 coins; as with the other health items, it is a one-time
    /// flag, not a count.
    /// </summary>
    public void comprarVelocidad()
    {
        int monizas = PlayerPrefs.GetInt("Monedas");
        Color rojo = new Color32(231, 0, 0, 70);

        int precio = 200;

        if (monizas >= precio)
        {
            monizas -= precio;
            PlayerPrefs.SetInt("Monedas", monizas);
            PlayerPrefs.SetInt("velocidad", 1);
            btnComprarVelocidad.interactable = false;
            btnequiparVelocidad.interactable = true;
            luzVelocidad.color = rojo;
        }
    }

    /// <summary>
    /// Traps are counted instead of flagged, so the buy button stays enabled and each purchase adds
    /// one. Example: 2 mines and 400 coins become 3 mines and 250 coins.
    /// </summary>
    public void comprarMina()
    {
        int monizas = PlayerPrefs.GetInt("Monedas");
        int cantMinas = PlayerPrefs.GetInt("cantMinas");


        int precio = 150;

        if (monizas >= precio)
        {
            monizas -= precio;
            PlayerPrefs.SetInt("Monedas", monizas);
            PlayerPrefs.SetInt("cantMinas", cantMinas + 1);

            // Redraws all three traps, which enables the mine equip button and shows the new
            // count.
            calcularTrampas();
        }
    }

    /// <summary>
    /// Same counting flow as comprarMina at 200 coins per bait, stored in "cantCarne".
    /// </summary>
    public void comprarCarne()
    {
        int monizas = PlayerPrefs.GetInt("Monedas");
        int cantCarne = PlayerPrefs.GetInt("cantCarne");

        int precio = 200;

        if (monizas >= precio)
        {
            monizas -= precio;
            PlayerPrefs.SetInt("Monedas", monizas);
            PlayerPrefs.SetInt("cantCarne", cantCarne + 1);
            calcularTrampas();
        }
    }

    /// <summary>
    /// Same counting flow at 50 coins per tire, stored in "cantCubiertas"; the key is plural,
    /// unlike "cantMinas" and "cantCarne" only in spelling, so reads and writes must use this exact
    /// name.
    /// </summary>
    public void comprarCubierta()
    {
        int monizas = PlayerPrefs.GetInt("Monedas");
        int cantCubiertas = PlayerPrefs.GetInt("cantCubiertas");

        int precio = 50;

        if (monizas >= precio)
        {
            monizas -= precio;
            PlayerPrefs.SetInt("Monedas", monizas);
            PlayerPrefs.SetInt("cantCubiertas", cantCubiertas + 1);
            calcularTrampas();
        }
    }

    public void goToGetCoins()
    {
        menuGetCoins.SetActive(true);
    }

    public void closeGetCoins()
    {
        menuGetCoins.SetActive(false);
    }

    private void RequestBanner()
    {
        // The banner is kept only in a local variable and is placed at the bottom of the screen in
        // the standard banner size; nothing here hides or destroys it.
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";



        //Creamos la instancia del banner
        BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Create empty ad request
        AdRequest request = new AdRequest.Builder().Build();

        // Load banner with ad request
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Creates a fresh interstitial on every call and subscribes the coin reward to it before
    /// loading, so the reward handler is attached to each new ad.
    /// </summary>
    private void RequestInterstitial()
    {

        // Este codigo es para el anuncio pop-up para descargar una app
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);

        // Cuando el usuario sale de la app desde el anuncio (pop-up) me suma las monedas
        interstitial.OnAdLeavingApplication += Interstitial_onClick;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);

    }

    /// <summary>
    /// Runs when the player leaves the app from the interstitial. It adds 50 coins to the stored
    /// total, then destroys the ad that was shown. Showing another one depends on the new request
    /// made in downloadApp.
    /// </summary>
    void Interstitial_onClick(object sender, System.EventArgs e)
    {
        // Aqui sumar las monedas

        int monizas = PlayerPrefs.GetInt("Monedas");

        // The interstitial reward is 50 coins, twice the 25 paid by videoVisto.
        monizas += 50;

        PlayerPrefs.SetInt("Monedas", monizas);

        ((InterstitialAd)sender).Destroy();

    }

    public void downloadApp()
    {
        // If the ad has not finished loading, the tap shows nothing; the call below still replaces
        // the field with a new ad request.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        // Runs even after Show, so the next tap uses a new ad instead of the one being shown.
        RequestInterstitial();

    }

    public void verVideo()
    {
        // A tap while no video is loaded only starts a load; the player has to tap again once it
        // is ready.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
        }
    }

    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

        // Codigo para el video bonus
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Guarded by the static flag because the Instance is shared across scene loads, unlike the
        // interstitial, which is new on each request.
        if (!rewardBasedEventHandlersSet)
        {
            // Cuando se otorga la recompensa me suma las monedas
            rewardBasedVideo.OnAdRewarded += videoVisto;
            rewardBasedEventHandlersSet = true;
        }


        AdRequest request = new AdRequest.Builder().Build();
        // The unit id is passed with the request here, whereas the interstitial takes it in its
        // constructor.
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    void videoVisto(object sender, Reward args)
    {
        // Adds 25 coins per granted reward. Example: 100 coins become 125.
        int monizas = PlayerPrefs.GetInt("Monedas");

        monizas += 25;

        PlayerPrefs.SetInt("Monedas", monizas);
    }

    public void efectoLuz() {

        // Adds an AudioSource only when none is assigned; after the first cycle the field holds
        // the added one, so later cycles reuse it.
        if (!audioLuz)
        {
            audioLuz = gameObject.AddComponent<AudioSource>();
        }

        audioLuz.clip = luzSound;

        StartCoroutine(makeSound());

        


    }

    /// <summary>
    /// Each cycle waits 7 s, plays the sound, waits 2 s, then shows luzOscuridad twice for 0.3 s
    /// with a 0.3 s gap, for a total of 9.9 s before efectoLuz starts the next cycle.
    /// </summary>
    IEnumerator makeSound()
    {
        

        yield return new WaitForSeconds(7);
        audioLuz.Play();
        yield return new WaitForSeconds(2);

        luzOscuridad.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        luzOscuridad.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        luzOscuridad.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        luzOscuridad.SetActive(false);

        // Restarts the cycle from efectoLuz rather than looping here; the light's AudioSource is
        // added on the first cycle only.
        efectoLuz();

    }
    

    public void salir()
    {
        Application.Quit();
    }

    /// <summary>
    /// Opens the info panel and sets the star rating: 0 shows stars P2 and S2, 1 shows P2 to P4 and
    /// S2 to S3, and 2 shows all six. Any other value opens the panel and leaves the stars as they
    /// were.
    /// </summary>
    public void verInfo(int valor) {

        infoPanel.SetActive(true);

        if (valor == 0) {
            estrellaP2.SetActive(true);
            estrellaP3.SetActive(false);
            estrellaP4.SetActive(false);
            estrellaS2.SetActive(true);
            estrellaS3.SetActive(false);
            estrellaS4.SetActive(false);

        } else if (valor == 1) {
            estrellaP2.SetActive(true);
            estrellaP3.SetActive(true);
            estrellaP4.SetActive(true);
            estrellaS2.SetActive(true);
            estrellaS3.SetActive(true);
            estrellaS4.SetActive(false);

        } else if (valor == 2) {
            estrellaP2.SetActive(true);
            estrellaP3.SetActive(true);
            estrellaP4.SetActive(true);
            estrellaS2.SetActive(true);
            estrellaS3.SetActive(true);
            estrellaS4.SetActive(true);

        }

    }

    public void cerrarInfo() {

        infoPanel.SetActive(false);
    }

    public void cerrarInfoTexto() {

        infoPanelTexto.SetActive(false);

    }
    //0 ingles /// 1 espanol
    public void cambiarIdioma(int valor)
    {

        PlayerPrefs.SetInt("idioma", valor);
        setearIdioma();

    }

    public void setearIdioma()
    {
        // Only 0 and 1 are handled here; any other value leaves every label unchanged, whereas
        // setearBotonesEquipados shows Spanish for any nonzero value.
        int idioma = PlayerPrefs.GetInt("idioma");


        if (idioma == 0)
        {

            txtStart.text = "START";
            txtTienda.text = "STORE";
            txtWeapons.text = "WEAPONS";
            txtHealth.text = "HEALTH";
            txtTraps.text = "TRAPS";
            txtGoBack.text = "BACK";
            txtComprarM4.text = "BUY";
            txtComprarAK.text = "BUY";
            txtComprarKevlar.text = "BUY";
            txtComprarFirstAid.text = "BUY";
            txtComprarSpeed.text = "BUY";
            txtComprarCubierta.text = "BUY";
            txtComprarMina.text = "BUY";
            txtComprarCarne.text = "BUY";
            // Health and trap equip labels always read as equipped, whatever is owned; the
            // interactable state set elsewhere is what changes.
            txtEquiparChaleco.text = "EQUIPPED";
            txtEquiparFirstAid.text = "EQUIPPED";
            txtEquiparSpeed.text = "EQUIPPED";
            txtEquiparCubierta.text = "EQUIPPED";
            txtRquiparMina.text = "EQUIPPED";
            txtEquiparCarne.text = "EQUIPPED";
            txtGetCoins.text = "GET COINS!";
            txtDescargarApp.text = "DOWNLOAD APP";
            txtVerVideo.text = "SEE VIDEO";

            txtPrecioKevlar.text = "KEVLAR";
            // The English price labels get their own font size and position; the longer Spanish
            // words below use smaller sizes, for example 17 for VELOCIDAD against 24 for SPEED.
            txtPrecioKevlar.fontSize = 22;
            txtPrecioKevlar.transform.localPosition = new Vector2(-27f, -0.8f);

            txtPrecioHealth.text = "HEALTH";

            txtPrecioSpeed.text = "SPEED";
            txtPrecioSpeed.fontSize = 24;
            txtPrecioSpeed.transform.localPosition = new Vector2(-25.8f, 1f);

            txtPrecioCubierta.text = "TIRE";
            txtPrecioCubierta.fontSize = 23;
            txtPrecioCubierta.transform.localPosition = new Vector2(-22.8f, 0.5f);

            txtPrecioMina.text = "MINE";
            txtPrecioCarne.text = "BAIT";

            txtInfoArmasPoder.text = "POWER:";
            txtInfoArmasVelocidad.text = "SPEED:";
            txtInfoArmasMunicion.text = "AMMO:";

        }
        else if (idioma == 1)
        {

            txtStart.text = "COMENZAR";
            txtTienda.text = "TIENDA";
            txtWeapons.text = "ARMAS";
            txtHealth.text = "SALUD";
            txtTraps.text = "TRAMPAS";
            txtGoBack.text = "ATRAS";
            txtComprarM4.text = "COMPRAR";
            txtComprarAK.text = "COMPRAR";
            txtComprarKevlar.text = "COMPRAR";
            txtComprarFirstAid.text = "COMPRAR";
            txtComprarSpeed.text = "COMPRAR";
            txtComprarCubierta.text = "COMPRAR";
            txtComprarMina.text = "COMPRAR";
            txtComprarCarne.text = "COMPRAR";
            txtEquiparChaleco.text = "EQUIPADO";
            txtEquiparFirstAid.text = "EQUIPADO";
            txtEquiparSpeed.text = "EQUIPADO";
            txtEquiparCubierta.text = "EQUIPADO";
            txtRquiparMina.text = "EQUIPADO";
            txtEquiparCarne.text = "EQUIPADO";
            txtGetCoins.text = "MONEDAS!";
            txtDescargarApp.text = "DESCARGAR APP";
            txtVerVideo.text = "VER VIDEO";

            txtPrecioKevlar.text = "CHALECO";
            txtPrecioKevlar.fontSize = 20;
            txtPrecioKevlar.transform.localPosition = new Vector2(-29.5f,-2f);

            txtPrecioHealth.text = "SALUD";

            txtPrecioSpeed.text = "VELOCIDAD";
            txtPrecioSpeed.fontSize = 17;
            txtPrecioSpeed.transform.localPosition = new Vector2(-29.35f,-3.3f);

            txtPrecioCubierta.text = "CUBIERTA";
            txtPrecioCubierta.fontSize = 18;
            txtPrecioCubierta.transform.localPosition = new Vector2(-32.1f,-3.2f);

            txtPrecioMina.text = "MINA";
            txtPrecioCarne.text = "CEBO";

            txtInfoArmasPoder.text = "PODER:";
            txtInfoArmasVelocidad.text = "VELOCIDAD:";
            txtInfoArmasMunicion.text = "MUNICION:";
        }
    }

    /// <summary>
    /// Shows item help text: 0 kevlar, 1 health, 2 speed, 4 tire, 5 mine and 6 bait. There is no
    /// branch for 3 or for other values, so these open the panel with the previous text.
    /// </summary>
    public void verInfosTexto(int valor)
    {

        infoPanelTexto.SetActive(true);

        // Any idioma other than 0 selects the Spanish text here, unlike setearIdioma.
        int idioma = PlayerPrefs.GetInt("idioma");

        if (valor == 0)
        {
            if (idioma == 0)
            {
                txtInfoHealth.text = "50 KEVLAR POINTS FOR A GAME";
            }
            else
            {
                txtInfoHealth.text = "50 PUNTOS DE CHALECO PARA UNA PARTIDA";
            }
             
        }
        else if (valor == 1){
            if (idioma == 0)
            {
                txtInfoHealth.text = "200 HEALTH POINTS FOR A GAME";
            }
            else
            {
                txtInfoHealth.text = "200 PUNTOS DE SALUD PARA UNA PARTIDA";
            }
           
        }
        else if (valor == 2){
            if (idioma == 0)
            {
                txtInfoHealth.text = "MORE SPEED PLAYER";
            }
            else
            {
                txtInfoHealth.text = "VELOCIDAD DEL PERSONAJE AUMENTADA";
            }
            
        }
         else if (valor == 4)
        {
            if (idioma == 0)
            {
                txtInfoHealth.text = "TIRE FOR DAMAGE AND AVOID ZOMBIES";
            }
            else
            {
                txtInfoHealth.text = "CUBIERTA PARA DAÑAR Y ESQUIVAR ZOMBIES";
            }
            
        }
        else if (valor == 5)
        {
            if (idioma == 0)
            {
                txtInfoHealth.text = "MINE FOR ZOMBIES";
            }
            else
            {
                txtInfoHealth.text = "MINA PARA ZOMBIES";
            }
            
        }
        else if (valor == 6)
        {
            if (idioma == 0)
            {
                txtInfoHealth.text = "BAIT TO DISTRACT ZOMBIES";
            }
            else
            {
                txtInfoHealth.text = "CEBO PARA DISTRAER ZOMBIES";
            }
            
        }
    }

    public void abrirInstructivo()
    {
        // The sprite is set only for idioma 0 or 1; for other values the instructions open with
        // whatever sprite the Image already had.
        int idioma = PlayerPrefs.GetInt("idioma");
        menuInicial.SetActive(false);
        Instructivo.SetActive(true);
        if (idioma == 0)
        {
            Instructivo.GetComponent<Image>().sprite = instrIngles;
        }
        else
        {
            if (idioma == 1)
            {
                Instructivo.GetComponent<Image>().sprite = instrEspaniol;
            }
        }
        
    }

    /// <summary>
    /// Undoes abrirInstructivo by showing the start menu again.
    /// </summary>
    public void cerrarInstructivo()
    {
        Instructivo.SetActive(false);
        menuInicial.SetActive(true);
    }
}
