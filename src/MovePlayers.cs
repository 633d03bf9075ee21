/*
 * Drives the player each frame from two virtual joysticks. The left stick moves the transform and
 * sets a walk state, and the right stick sets the aim rotation. Pushing the right stick past 0.8
 * fires, limited by fireRate. Each shot draws from cantBalas, an empty magazine starts a timed
 * reload, and the recargar flag blocks shooting until that reload ends. Start reads the saved
 * weapon and upgrade choices from PlayerPrefs before the first Update. When life reaches zero, a
 * one-time branch saves a better best score, hides the controls and shows the corpse; five seconds
 * later it pays coins and pauses the game behind the death menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class MovePlayers : MonoBehaviour {
    public VJHandler jsMovement;
    public joystickDIsparar joystickDisparar;
    public BotonDisparar botonDisparar;
    Vector3 direction;
    Vector3 direction2;
    public bulletController bullet;

    public Transform fireshotPoint;
    public float velocidadBala;

    /// <summary>
    /// Time in seconds of the most recent shot, compared with Time.time in shoot.
    /// </summary>
    private float lastFire = 0.1f; 
    public float fireRate;

    public int cantBalas;

    public Text ammoText;
    public Text cargadorText;
    public Image botonJoystick;

    public bool quieto;

    public List<AudioSource> audiosDisparos;
    public List<AudioSource> audiosRecarga;

    public bool moveIzquierda;
    public bool tieneChaleco;
    int bestScore;
    int score;



    public GameObject menuMuerte;
    public GameObject joystickIzquierdo;
    public GameObject joystickDerecho;
    public GameObject barraAmmo;
    public GameObject barraSalud;
    public GameObject botonOpciones;
    public GameObject botonCubierta;
    public GameObject botonMina;
    public GameObject botonCarne;
    public GameObject botonRecargar;
    

    public RuntimeAnimatorController armaA;
    public RuntimeAnimatorController armaB;
    public RuntimeAnimatorController armaC;
    public bool muerto;
    /// <summary>
    /// Magazine size. setArma overwrites this default with 12, 20 or 30 for weapon types 0 to 2,
    /// and each reload refills cantBalas to it.
    /// </summary>
    public int cargador = 30;
    /// <summary>
    /// HealthController reads this every frame. setSalud raises it to 200 when the health upgrade
    /// is saved, and a value of zero or less triggers the death branch in Update.
    /// </summary>
    public int life = 100;
    public int kevlar = 50;

    public int danoBala;

    /// <summary>
    /// Idle tint of the right stick's knob. shoot turns it red on each shot, and Update restores it
    /// whenever no shot is fired.
    /// </summary>
    private Color colorBotonJoystick = new Color32(219, 94, 94, 218);
    public float moveSpeed = 550f;
    public int tipoArma;
    int monedas;
    public Text textoCoins;
    int valorKevlar;
    int valorSalud;
    int valorVelocidad;
    public GameObject menuChaleco;

    
    float calculo;
    Animator anim;
    bool recargar;
   
    public GameObject luzDisparo;

    public Sprite jugadorMuerto;
    public GameObject blood;
    AudioSource audioMuerte;
    public AudioClip gritoMuerte;

    public GameObject placaNegra;
   
    



    // Update is called once per frame
    void Update()
    {

        // Scales speed by frame time so movement is per second: at 550 and a 0.02 s frame, a fully
        // pushed stick moves 11 units.
        float moveDistanceThisFrame = moveSpeed * Time.deltaTime;
        
        // Both sticks report vectors in the x/z plane with length at most 1, and zero when
        // released.
        direction = jsMovement.InputDirection;
        direction2 = joystickDisparar.InputDirection;

        if (direction.magnitude != 0 && !muerto)
        {
           

            transform.position += direction * moveDistanceThisFrame;
            quieto = false;
            anim.SetBool("movimiento", true);
            // Compares the move stick's z component scaled to degrees with half the aim stick's z
            // component. For example, move z 1 and aim z 0 give 57.3, which is above the 44
            // threshold used below.
            calculo = Mathf.Abs(Mathf.Abs(direction.z * Mathf.Rad2Deg) - Mathf.Abs(direction2.z / 2.0f));
            // rotation.z is the quaternion component, scaled by Rad2Deg. Inside ±20, above 40 or
            // below −35, a calculo over 44 sets moveIzquierda.
            if (((transform.rotation.z * Mathf.Rad2Deg) < 20 && (transform.rotation.z * Mathf.Rad2Deg) > -20) || ((transform.rotation.z * Mathf.Rad2Deg) > 40 || (transform.rotation.z * Mathf.Rad2Deg) < -35))
            {
                if (calculo > 44)
                {
                    moveIzquierda = true;
                }
                else
                {
                    moveIzquierda = false;
                }
            }
            else if ((transform.rotation.z * Mathf.Rad2Deg) < 40 && (transform.rotation.z * Mathf.Rad2Deg) > 20 && (transform.rotation.z * Mathf.Rad2Deg) < 40 || (transform.rotation.z * Mathf.Rad2Deg) > -35 && (transform.rotation.z * Mathf.Rad2Deg) < -15)
            {
                if (calculo < 44)
                {
                    moveIzquierda = true;
                }
                else
                {
                    moveIzquierda = false;
                }
            }


        }
        else
        {
            // Standing still or being dead clears the flag and stops the walk animation.
            quieto = true;
            moveIzquierda = false;
            anim.SetBool("movimiento", false);
        }

        if (direction2.magnitude != 0 && !muerto)
        {

            // With the x rotation fixed at 90, the sprite turns about z. A stick at (0,0,1) gives
            // Atan2 = 90 degrees.
            float angle = Mathf.Atan2(direction2.z, direction2.x);
            transform.rotation = Quaternion.Euler(90, 0, angle * Mathf.Rad2Deg);

            // A light push only aims. Past 0.8, a shot is tried unless a reload is running.
            if (direction2.magnitude > 0.8f && !recargar)
            {
                shoot();
            }

            else
            {
                anim.SetBool("disparar", false);
                botonJoystick.color = colorBotonJoystick;

            }
        }
        else
        {
            botonJoystick.color = colorBotonJoystick;
            anim.SetBool("disparar", false);

        }

        // Setting muerto makes this branch run once and stops movement and aiming from the next
        // frame on.
        if (life <= 0 && !muerto)
        {
            
            muerto = true;
            // PlayerPrefs returns 0 for a key never saved, so any positive score beats it on the
            // first death.
            bestScore = PlayerPrefs.GetInt("Best Score");
            score = GameObject.Find("ScoreValue").GetComponent<ScoreController>().valor;
            if(bestScore < score)
            {
                PlayerPrefs.SetInt("Best Score", score);
                bestScore = score;
                // The score goes to the leaderboard only for an authenticated user, and the
                // callback ignores the result.
                if (Social.localUser.authenticated)
                {
                    Social.ReportScore(bestScore, GPGSIds.leaderboard_scoreboard_zombi, (bool success) =>
                    {

                    });
                }

            }
            

            placaNegra.SetActive(true);

            joystickIzquierdo.SetActive(false);
            joystickDerecho.SetActive(false);
            barraSalud.SetActive(false);
            botonOpciones.SetActive(false);
            barraAmmo.SetActive(false);
            menuChaleco.SetActive(false);
            botonCubierta.SetActive(false);
            botonMina.SetActive(false);
            botonCarne.SetActive(false);
            botonRecargar.SetActive(false);
            anim.enabled = false;
            GameObject charco = Instantiate(blood, gameObject.transform.position, blood.transform.rotation);
            charco.transform.localScale = new Vector3(150f, 150f, 1f);

            GetComponent<SpriteRenderer>().sprite = jugadorMuerto;
            // A new AudioSource is added for the scream. The muerto guard limits this to one per
            // life.
            audioMuerte = gameObject.AddComponent<AudioSource>();
            audioMuerte.clip = gritoMuerte;
            audioMuerte.Play();
            
            // Waits five seconds before paying coins and showing the death menu.
            StartCoroutine(esperarMenuMuerte());

        }


    }
    void shoot()
    {
        // With an empty magazine a reload starts instead. It sets recargar before its first yield,
        // so Update stops calling shoot and only one reload starts.
        if (cantBalas > 0)
        {
            // With fireRate 0.2 and a shot at 3.0 s, the next shot fires after 3.2 s. The starting
            // 0.1 holds the first shot until fireRate + 0.1 s.
            if (Time.time > fireRate + lastFire)
            {
                anim.SetBool("disparar", true);
                anim.SetBool("recargar", false);
                StartCoroutine(generarLuzDisparo());

                bulletController newBullet = Instantiate(bullet, fireshotPoint.position, fireshotPoint.rotation);
                newBullet.transform.localScale = new Vector3(15f, 15f, 1f);
                newBullet.speed = velocidadBala;
                newBullet.dano = danoBala;
                // Ammo drops only when a shot actually fires, so throttled frames cost nothing.
                cantBalas--;
                ammoText.text = cantBalas.ToString();
                // Both sound lists are indexed by tipoArma, so each needs an entry for every
                // weapon type in use.
                audiosDisparos[tipoArma].Play();
                lastFire = Time.time;
                botonJoystick.color = Color.red;

                // Five or fewer rounds turn the counter red, and RecargarRoutine sets it back to
                // white.
                if (cantBalas <= 5)
                {
                    ammoText.color = Color.red;
                }

            }
        }
        else
        {
            StartCoroutine(RecargarRoutine());
        }
        
    }

    // Use this for initialization
    void Start()
    {
        
        anim = GetComponent<Animator>();
        // A key never saved reads 0, so by default the first weapon is used and no upgrade
        // applies.
        tipoArma = PlayerPrefs.GetInt("Tipo Arma");
        valorKevlar = PlayerPrefs.GetInt("chaleco");
        valorSalud = PlayerPrefs.GetInt("masSalud");
        valorVelocidad = PlayerPrefs.GetInt("velocidad");
        setKevlar();
        setSalud();
        setArma();
        setVelocidad();
        // Undoes the pause and mute that esperarMenuMuerte applies when the round ends.
        Time.timeScale = 1.0f;
        AudioListener.volume = 1f;
        muerto = false;


    }

    void setKevlar()
    {
        if(valorKevlar == 1)
        {
            tieneChaleco = true;
            menuChaleco.SetActive(true);
        }
    }
    void setSalud()
    {
        if (valorSalud == 1)
        {
            life = 200;
        }
    }
    void setVelocidad()
    {
        if (valorVelocidad == 1)
        {
            moveSpeed = 650;
        }
    }

    /// <summary>
    /// Any type other than 0, 1 or 2 keeps the current controller, fireRate and danoBala, and the
    /// default cargador of 30.
    /// </summary>
    void setArma()
    {
        if (tipoArma == 0)
        {
            anim.runtimeAnimatorController = armaA;
            cargador = 12;
            fireRate = .4f;
            danoBala = 1;
        }
        if (tipoArma == 1)
        {
            anim.runtimeAnimatorController = armaB;
            cargador = 20;
            fireRate = .2f;
            danoBala = 1;
        }
        if (tipoArma == 2)
        {
            anim.runtimeAnimatorController = armaC;
            cargador = 30;
            fireRate = .1f;
            danoBala = 2;
        }

        // The round starts with a full magazine, and both counters show its size.
        cantBalas = cargador;
        ammoText.text = cargador.ToString();
        cargadorText.text = cargador.ToString();
    }

    IEnumerator RecargarRoutine()
    {
        recargar = true;
        anim.SetBool("recargar", true);
        // The magazine fills at once, but recargar blocks shooting for the full two seconds below.
        cantBalas = cargador;
        

        AudioSource recarga = audiosRecarga[tipoArma];

        ammoText.text = cantBalas.ToString();
        ammoText.color = Color.white;
        yield return new WaitForSeconds(1f);

        // The reload sound plays one second in, halfway through the wait.
        recarga.Play();

        yield return new WaitForSeconds(1f);
        recargar = false;
        anim.SetBool("recargar", false);
    }

    public void recargarArma()
    {
        // A manual reload does nothing when the magazine is already full.
        if (cantBalas < cargador)
        {
            StartCoroutine(RecargarRoutine());
        }
    }

   

    IEnumerator generarLuzDisparo()
    {
        luzDisparo.SetActive(true);

        // The muzzle flash stays visible for 0.08 s per shot.
        yield return new WaitForSeconds(.08f);
        luzDisparo.SetActive(false);


    }

    IEnumerator esperarMenuMuerte()
    {
        // WaitForSeconds runs on scaled time, so this wait ends before timeScale is set to 0
        // below.
        yield return new WaitForSeconds(5f);

        // Clears the vest and extra-health upgrades so they last one life. The saved speed and
        // weapon choices stay.
        PlayerPrefs.SetInt("chaleco", 0);
        PlayerPrefs.SetInt("masSalud", 0);
        monedas = PlayerPrefs.GetInt("Monedas");
        // Integer division pays one coin per full ten points: a score of 57 adds 5 coins to the
        // saved total.
        monedas += score / 10;           
        PlayerPrefs.SetInt("Monedas", monedas);
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
        menuMuerte.SetActive(true);
        textoCoins.GetComponent<Text>().text = (score / 10).ToString();
        // This ScoreController shows the best score on its next Update.
        GameObject.Find("BestScoreValue").GetComponent<ScoreController>().valor = bestScore;




    }
}
