/*
 * A weaker enemy that wanders between random points instead of chasing, bites when the player is
 * within 10 units, and dies from a single hit. Shield beam, shield object, shielded contact,
 * bullet, fire bomb and explosion all call DoDie directly. After the "Die" clip it fades its mesh
 * and destroys itself, like MonstertulaScr but worth 1 point, with no health icons and no
 * blinking.
 */
using UnityEngine;

public class TarantulaScr : MonoBehaviour {
	
	private bool bite = false;
	public float moveSpeed;
	private bool die = false;
	private Vector3 targetPos;
	public GameObject player;
	private Animation anim;
	public GameObject ashPile, smoke, beam;
	/// <summary>
	/// Set on beam and shield hits and never cleared here, so once set, the level-3 shield-object
	/// check skips this enemy.
	/// </summary>
	private bool shieldTouched = false;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animation>();
		player = GameObject.Find("insPlayer");
		shieldTouched = false;
		// A random point near ground level, with x between -73.6 and 73.6.
		targetPos = new Vector3(Random.Range(-73.6f,73.6f),0.03f,Random.Range(43.8f,-25f));
		moveSpeed = 20f;
		anim.Play("Walk");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!die)
		{
			if(!GameControl.playerDead)
			{	
				// Moves until within 2 units of the target, then picks a new random point. At
				// speed 20 and 0.02 s per frame, each step is 0.4 units.
				if(Vector3.Distance(transform.position,targetPos) > 2f)
				{
					transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed*Time.deltaTime);
					
					Quaternion rotation = Quaternion.LookRotation(transform.position - targetPos);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 10 * Time.deltaTime);
				}
				else if(Vector3.Distance(transform.position,targetPos) <= 2f)
				{
					targetPos= new Vector3(Random.Range(-73.6f,73.6f),0.03f,Random.Range(43.8f,-25f));
				}
			}
			else
			{
				moveSpeed = 0f;
				anim.Stop();
			}
		}
		
		Vector3 targetTemp = player.transform.position;
		if(!die)
		{
			// One bite starts within 10 units, and the walk resumes once the bite clip has ended.
			if(Vector3.Distance(transform.position,targetTemp) <= 10f && !bite)
			{
				anim.CrossFade("Bite");
				bite = true;
			}
			
			if(bite && anim.IsPlaying("Bite") == false)
			{
				anim.CrossFade("Walk");
				bite = false;
			}
		}

		if(die && anim.IsPlaying("Die") == false)
		{
			// The mesh renderer is looked up again each frame during the fade. Alpha falls 0.1 per
			// frame until it reaches 0 and the object is destroyed.
			Transform mesh = transform.FindChild("TarantulaMesh");
			SkinnedMeshRenderer rend = mesh.gameObject.GetComponent<SkinnedMeshRenderer>();
			rend.material.color -= new Color(0,0,0,0.1f);
			if(rend.material.color.a <= 0)
			{
				Destroy(gameObject);
			}
		}
		
		// At shield level 2 the beam reaches 25 units and sets the shared beamTimer to 90. Level 3
		// reaches 35 units and sets it to 60. In both cases the lightning is not parented, so it
		// stays where the spider died.
		if(GameControl.shielded && GameControl.shieldLevel >= 2)
		{
			if(GameControl.shieldLevel == 2)
			{
				if(Vector3.Distance(transform.position, player.transform.position) <= 25f && !die)
					
				{
					if(GameControl.beamTimer == 0 && !die)
					{
						shieldTouched = true;
						GameObject l = Instantiate(beam, player.transform.position, Quaternion.identity) as GameObject;
						l.GetComponent<LineRenderer>().SetPosition(0, player.transform.position);
						l.GetComponent<LineRenderer>().SetPosition(1, transform.position);
						l.GetComponent<LightningBeam>().target = gameObject;
						
						GameControl.beamTimer = 90;
						GameObject lightTemp = Instantiate(GameControl.lightning, transform.position, transform.rotation) as GameObject;
						Vector3 lightPos = lightTemp.transform.position;
						lightPos.y = 5f;
						lightTemp.transform.position = lightPos;
						DoDie();
					}
				}
			}
			else if(GameControl.shieldLevel == 3)
			{
				if(Vector3.Distance(transform.position, player.transform.position) <= 35f && GameControl.beamTimer == 0 && !die)
				{
					shieldTouched = true;
					GameObject l = Instantiate(beam, player.transform.position, Quaternion.identity) as GameObject;
					l.GetComponent<LineRenderer>().SetPosition(0, player.transform.position);
					l.GetComponent<LineRenderer>().SetPosition(1, transform.position);
					l.GetComponent<LightningBeam>().target = gameObject;
					
					GameControl.beamTimer = 60;
					GameObject lightTemp = Instantiate(GameControl.lightning, transform.position, transform.rotation) as GameObject;
					Vector3 lightPos = lightTemp.transform.position;
					lightPos.y = 5f;
					lightTemp.transform.position = lightPos;
					DoDie();
				}
			}
		}
		
		if(GameControl.shielded && GameControl.shieldLevel >= 3)
		{
			if(!shieldTouched)
			{
				switch(GameControl.shieldLevel)
				{
				case 3:
				{
					// The shield object kills within 13.5 units, but only while no beam or contact
					// has set shieldTouched.
					if(Vector3.Distance(transform.position, GameControl.shieldObj.transform.position) <= 13.5f && !die)
					{
						shieldTouched = true;
						GameObject lightTemp = Instantiate(GameControl.lightning, transform.position, transform.rotation) as GameObject;
						Vector3 lightPos = lightTemp.transform.position;
						lightPos.y = 5f;
						lightTemp.transform.position = lightPos;
						DoDie();
					}
					break;
				}
				}
			}
		}
		
		//burns level firebomb explosion
		if(GameObject.Find("FireBomb_Explosion") != null)
		{
			// The !die check stops the explosion from calling DoDie again on later frames.
			if(Vector3.Distance(transform.position,GameObject.Find("FireBomb_Explosion").transform.position) <= 13.5f && !die)
			{
				DoDie();
			}
		}
	}

	void OnCollisionStay(Collision other)
	{
		// Player contact counts only while the spider is alive and the player's blink timer is 0.
		// A shielded first contact kills the spider; otherwise the player blinks for 30 frames and
		// loses a life.
		if(other.gameObject.name == "insPlayer" && Hurt.blinkTimer == 0 && !die)
		{
			if(GameControl.shielded && !shieldTouched)
			{
				shieldTouched = true;
				GameObject lightTemp = Instantiate(GameControl.lightning, transform.position, transform.rotation) as GameObject;
				Vector3 lightPos = lightTemp.transform.position;
				lightPos.y = 5f;
				lightTemp.transform.position = lightPos;
				DoDie();
			}
			else
			{
				Hurt.blinkTimer = 30;
				GameControl.LoseLife();
			}
		}
		
		// Bullets are recognised by name, removed, and kill the spider outright, leaving a blood
		// effect.
		if(other.gameObject.name == "bullet")
		{
			Destroy(other.gameObject);
			DoDie();
			Instantiate(GameControl.bloodclutt, transform.position, transform.rotation);
		}

		//burns level fire bomb
		if(other.gameObject.name == "FireBomb")
		{
			DoDie();
		}
	}
	
	void OnParticleCollision(GameObject other)
	{
		// Supernova particles remove the spider at once for 1 point, leaving ash and smoke at y =
		// 2 and skipping the death animation.
		if(other.GetComponent<ParticleSystem>().name == "supernova")
		{
			Destroy(gameObject);
			GameControl.score++;
			GameControl.enemyCount--;
			GameObject score = Instantiate(GameControl.scoreText, transform.position, Quaternion.Euler(90,0,0)) as GameObject;
			score.GetComponent<TextMesh>().text =  "+1";
			Vector3 textpos = score.transform.position;
			textpos.y = 20f;
			score.transform.position = textpos;
			Instantiate(ashPile, transform.position, Quaternion.identity);
			GameObject smokeTemp = Instantiate(smoke, transform.position, Quaternion.Euler(90f, 0f, 0f)) as GameObject;
			Vector3 smokePos = smokeTemp.transform.position;
			smokePos.y = 2f;
			smokeTemp.transform.position = smokePos;
		}
		else if(other.GetComponent<ParticleSystem>().name == "FireBomb_Explosion")
		{
			DoDie();
		}

	}
	
	/// <summary>
	/// Stops the walk, plays "Die", disables the BoxCollider, awards 1 point, lowers enemyCount and
	/// floats "+1" at y = 20. Setting die last hands Update over to the fade-out.
	/// </summary>
	void DoDie()
	{
		gameObject.tag = "Enemy_dead";
		targetPos = transform.position;
		anim.Stop();
		anim.Play("Die");
		
		gameObject.GetComponent<BoxCollider>().enabled = false;
		GameControl.score++;
		GameControl.enemyCount--;
		GameObject score = Instantiate(GameControl.scoreText, transform.position, Quaternion.Euler(90,0,0)) as GameObject;
		score.GetComponent<TextMesh>().text =  "+1";
		Vector3 textpos = score.transform.position;
		textpos.y = 20f;
		score.transform.position = textpos;
		die = true;
	}
}
