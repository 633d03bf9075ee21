/*
 * Drives an enemy that chases the object named "Personaje" through a NavMeshAgent, and turns
 * instead toward any object tagged "carne" while one exists. Contacts start looping coroutines:
 * bites that take 5 from the player's life or kevlar, and eating that takes 1 from the bait's
 * life. Flags set on collision enter and exit (atacando, atacandoCarne, gambetaLatorre) decide
 * whether each loop runs again. Once life is 0 or below, it adds 10 to the score, spawns a random
 * body part and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class zombieController : MonoBehaviour {

	private Transform target;
	public int life = 3;
	public float speedZ;
	public GameObject[] parteZombie;
	private int score;
	private bool nieblahit;
	private bool atacando;
	private bool gambetaLatorre;
	private bool reproduciendo;
	private bool proteccion;
	private bool atacandoCarne;
	private bool mordiendo;
	private GameObject comiendo;
	private GameObject pedazoCarne;
	private AudioSource audioQuejido;

	private GameObject nieblaSangre;
	public AudioClip[] sonidos;
	public AudioClip[] quejidos;

	private Vector3 v_diff;
	private float atan2;
	private Animator anim;
	private UnityEngine.AI.NavMeshAgent navmesh;


	// Use this for initialization
	void Start () {

		navmesh = GetComponent<UnityEngine.AI.NavMeshAgent>(); 
		anim = GetComponent<Animator> ();
		target = GameObject.Find("Personaje").transform;
		nieblaSangre = GameObject.Find("hitniebla");
		// Acceleration and turn speed scale with speedZ; for example, speedZ 2 gives acceleration
		// 3 and angular speed 3 degrees per second.
		navmesh.speed =speedZ;
		navmesh.acceleration = speedZ *1.5f;
		navmesh.angularSpeed =speedZ*1.5f;
		StartCoroutine(makeSound());
		
	}
	// Update is called once per frame

	void Update () {

		// Checked every frame, so bait dropped at any time takes priority over the player.
		pedazoCarne = GameObject.FindWithTag ("carne");
		proteccion = GameObject.Find ("Personaje").GetComponent<MovePlayers>().tieneChaleco;
		if(pedazoCarne==null){
			atacandoCarne=false;
			if(!atacando){
				anim.SetBool("atacar",false);
			}
			navmesh.SetDestination(target.position);
			float angle = Mathf.Atan2(target.position.z - transform.position.z,
				                    target.position.x - transform.position.x);
			
			// Atan2 of the z and x offsets gives the heading in the ground plane; a target
			// straight along +z gives 90 degrees on Z.
			transform.rotation = Quaternion.Euler(90f,0,angle*Mathf.Rad2Deg);
		}else{

			navmesh.SetDestination(pedazoCarne.transform.position);
			
			float angle = Mathf.Atan2(pedazoCarne.transform.position.z - transform.position.z,
				pedazoCarne.transform.position.x - transform.position.x);
			
			transform.rotation = Quaternion.Euler(90f,0,angle*Mathf.Rad2Deg);
		}

		// One shockwave hit (-10) is enough from the default life of 3.
		if (life <= 0)
		{
			GameObject.Find ("ScoreValue").GetComponent<ScoreController>().valor += 10;
			GameObject parte = parteZombie [Random.Range (0, parteZombie.Length)];
			Instantiate (parte,transform.localPosition, transform.rotation);

			Destroy(this.gameObject);
			// Turns off the blood overlay if this zombie's bite left it showing.
			if(nieblahit){
				nieblaSangre.GetComponent<SpriteRenderer>().enabled = false;
			}
		}

	}
	void OnCollisionEnter(Collision col)
	{

		// Player bites start only while not eating bait. Clearing gambetaLatorre lets the bite
		// routine land; a bite loop still running from an earlier contact goes on alone.
		if (col.gameObject.tag == "personaje" && !atacandoCarne) {
		
			anim.SetBool("atacar",true);
			atacando=true;
			gambetaLatorre=false;
			if (!mordiendo) {
				StartCoroutine(sacarVidaRoutine());
			}

		}
		if (col.gameObject.tag=="OndaExpansiva"){
			life -=10;
			Destroy(col.gameObject);

		}
		if (col.gameObject.tag == "carne") {
			anim.SetBool("atacar",true);
			atacandoCarne=true;
			if (comiendo != col.gameObject) {
				StartCoroutine(comer(col.gameObject));
			}
		}
		if (col.gameObject.tag=="Enemy"){
			Physics.IgnoreCollision(col.gameObject.GetComponent<Collider>(),GetComponent<Collider>());
		}
	}
	void OnCollisionExit(Collision col)
	{
		if(col.gameObject.tag=="personaje"){
			gambetaLatorre=true;
			anim.SetBool("atacar",false);
			atacando=false;
		}
		if (col.gameObject.tag == "carne") {
			anim.SetBool("atacar",false);
			atacandoCarne=false;
		}

	}

	/// <summary>
	/// Each bite cycle lasts about 0.9 s: 0.3 s, a check, 0.3 s, damage, a 0.1 s flash, then 0.2 s.
	/// The cycle restarts itself while atacando holds, so mordiendo stays true until a cycle ends
	/// without restarting.
	/// </summary>
	IEnumerator sacarVidaRoutine()
	{
		mordiendo = true;
		yield return new WaitForSeconds(.3f);
		bool muerto = GameObject.Find ("Personaje").GetComponent<MovePlayers> ().muerto;
		if (!gambetaLatorre && !muerto) {
			yield return new WaitForSeconds(.3f);

			// proteccion is refreshed each frame in Update from tieneChaleco.
			if (!proteccion) {
				GameObject.Find ("Personaje").GetComponent<MovePlayers> ().life -= 5;
				GameObject.Find ("HealthValue").GetComponent<HealthController> ().valor -= 5;
				
			} else {
				Debug.Log ("chaleco");
				GameObject.Find ("Personaje").GetComponent<MovePlayers> ().kevlar -= 5;
				GameObject.Find ("KevlarValue").GetComponent<kevlarController> ().valor -= 5;
				
			}


			AudioClip sonido = quejidos[Random.Range(0, quejidos.Length)];
			// A second AudioSource is added once, so groans do not replace the clip that makeSound
			// plays on the first source.
			if (!audioQuejido) {
				audioQuejido = gameObject.AddComponent<AudioSource>();
			}
			audioQuejido.clip = sonido;
			audioQuejido.Play();
			nieblaSangre.GetComponent<SpriteRenderer>().enabled = true;
			nieblahit=true;
			yield return new WaitForSeconds(.1f);
			nieblaSangre.GetComponent<SpriteRenderer>().enabled = false;
			nieblahit=false;
			yield return new WaitForSeconds(.2f);
			if(atacando){
				StartCoroutine(sacarVidaRoutine());
				yield break;
			}
		}
		mordiendo = false;
	}
	/// <summary>
	/// Plays a random clip from sonidos every 4 seconds by restarting itself.
	/// </summary>
	IEnumerator makeSound(){
		if (!reproduciendo) {
			reproduciendo = true;
			AudioSource audio = GetComponent<AudioSource> ();
			AudioClip sonido = sonidos [Random.Range (0, sonidos.Length)];
			audio.clip = sonido;
			audio.Play ();
			yield return new WaitForSeconds (4f);
			reproduciendo = false;
		}
			StartCoroutine(makeSound());
	}
	/// <summary>
	/// comiendo marks the bait being eaten so that a new contact with the same bait starts no
	/// second loop; each bite of bait takes 0.8 s.
	/// </summary>
	IEnumerator comer(GameObject carne){
		comiendo = carne;
		yield return new WaitForSeconds (.6f);
		if (carne != null) {		
			carne.GetComponent<carneController>().life-=1;
			yield return new WaitForSeconds (.2f);
			if(atacandoCarne){
				StartCoroutine(comer(carne));
				yield break;
			}
		}
		// Cleared so that a later contact with the same bait can start eating again.
		comiendo = null;
	}
}
