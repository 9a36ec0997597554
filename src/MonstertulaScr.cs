/*
 * An enemy that chases the player's position each frame, bites when within 10 units, and takes
 * three hits to kill, with one floating health icon spawned per hit point at Start. Shield beams,
 * shield contact, bullets, fire bombs and their explosion all route damage through LoseLife, which
 * removes the top icon and calls DoDie at zero. DoDie plays "Die", awards 3 points and sets die.
 * Once that clip ends, Update fades the mesh out and destroys the enemy. After a shield hit,
 * stTimer makes the mesh blink for 30 frames, and shieldTouched is only rearmed when the blinking
 * ends.
 */
using UnityEngine;

public class MonstertulaScr : MonoBehaviour {
	
	/// <summary>
	/// True while the bite clip runs, so the bite is not restarted each frame while the player
	/// stays close.
	/// </summary>
	private bool bite = false;
	/// <summary>
	/// Set only in DoDie. Once true, movement, biting and damage stop, and Update switches to
	/// fading out.
	/// </summary>
	private bool die = false;
	public float moveSpeed;
	private Vector3 targetPos;
	public GameObject player;
	private Animation anim;
	public GameObject ashPile, smoke, beam;
	/// <summary>
	/// Limits shield contact to one hit per blink cycle; Update clears it only when stTimer is 0.
	/// </summary>
	private bool shieldTouched = false;
	/// <summary>
	/// Frames of hit blinking left, counted down by one per Update.
	/// </summary>
	private int stTimer = 0;
	private int health;
	public GameObject healthIcon;
	/// <summary>
	/// lives[i] holds the icon for hit point i + 1, so lives[health - 1] is the icon LoseLife
	/// removes next.
	/// </summary>
	private GameObject[] lives;
	
	private SkinnedMeshRenderer rend;
	private bool blink;
	private Transform  mesh;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animation>();
		player = GameObject.Find("insPlayer");
		shieldTouched = false;
		blink = false;
		mesh = transform.Find("TarantulaMesh");
		rend = mesh.gameObject.GetComponent<SkinnedMeshRenderer>();
		// The first target is a copy of the player's position, not a reference to it.
		targetPos = new Vector3(player.transform.position.x,player.transform.position.y,player.transform.position.z);
		moveSpeed = 15f;
		health = 3;
		lives = new GameObject[health];
		// With health 3, this loop makes icons "life 1" to "life 3", each pointing at this enemy
		// and told the starting health.
		for(int i = 1; i <= health; ++i)
		{
			GameObject h = Instantiate(healthIcon, transform.position, Quaternion.identity) as GameObject;
			lives[i - 1] = h;
			h.name = "life "+i;
			h.GetComponent<HealthTarget>().target = gameObject;
			h.GetComponent<HealthTarget>().health = health;
		}
		anim.Play("Walk");
		anim["Walk"].speed = 0.8f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!die)
		{
			if(!GameControl.playerDead)
			{
				// The target is re-read every frame so the chase follows the player. MoveTowards
				// caps each step at moveSpeed * deltaTime, e.g. 15 * 0.02 s = 0.3 units, without
				// overshooting.
				targetPos = new Vector3(player.transform.position.x,player.transform.position.y,player.transform.position.z);
				transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed*Time.deltaTime);
				
				// The rotation points along the vector from the player to this enemy, and Slerp
				// with 10 * deltaTime turns only part of the way each frame.
				Quaternion rotation = Quaternion.LookRotation(transform.position - targetPos);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 10 * Time.deltaTime);
			}
			else
			{
				// Once the player is dead, the enemy halts in place and its animation stops.
				moveSpeed = 0f;
				anim.Stop();
			}
		}
		
		Vector3 targetTemp = player.transform.position;
		if(!die)
		{
			// Within 10 units one bite starts; the next check goes back to walking at 0.8 speed
			// once the bite clip is no longer playing.
			if(Vector3.Distance(transform.position,targetTemp) <= 10f && !bite)
			{
				anim.CrossFade("Bite");
				bite = true;
			}
			
			if(bite && anim.IsPlaying("Bite") == false)
			{
				anim.CrossFade("Walk");
				anim["Walk"].speed = 0.8f;
				bite = false;
			}
		}
		
		// After "Die" has finished, alpha drops 0.1 per frame, so from an opaque start the object
		// is destroyed after about ten frames.
		if(die && anim.IsPlaying("Die") == false)
		{
			rend.material.color -= new Color(0,0,0,0.1f);
			if(rend.material.color.a <= 0)
			{
				Destroy(gameObject);
			}
		}
		
		// Shield levels 2 and 3 fire a beam at an enemy within 35 units only when the shared
		// GameControl.beamTimer is 0. Setting it to 60 keeps every enemy from drawing another beam
		// until it is back at 0.
		if(GameControl.shielded && GameControl.shieldLevel >= 2)
		{
			if(GameControl.shieldLevel == 2)
			{
				if(Vector3.Distance(transform.position, player.transform.position) <= 35f && !die)
					
				{
					if(GameControl.beamTimer == 0 && !die)
					{
						// The line renderer runs from the player's position to this enemy, and
						// LightningBeam is given this enemy as its target.
						GameObject l = Instantiate(beam, player.transform.position, Quaternion.identity) as GameObject;
						l.GetComponent<LineRenderer>().SetPosition(0, player.transform.position);
						l.GetComponent<LineRenderer>().SetPosition(1, transform.position);
						l.GetComponent<LightningBeam>().target = gameObject;
						
						GameControl.beamTimer = 60;
						// The lightning effect is lifted to y = 5, parented so it follows the
						// enemy, and shrunk to 0.65 scale.
						GameObject lightTemp = Instantiate(GameControl.lightning, transform.position, transform.rotation) as GameObject;
						Vector3 lightPos = lightTemp.transform.position;
						lightPos.y = 5f;
						lightTemp.transform.position = lightPos;
						lightTemp.transform.parent = transform;
						lightTemp.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
						// LoseLife already calls DoDie at zero health, and DoDie returns early
						// once die is set. This check therefore only chooses between death and a
						// 30-frame blink.
						LoseLife();
						if(health < 1)
						{
							DoDie();
						}
						else
						{
							stTimer = 30;
						}
					}
				}
			}
			else if(GameControl.shieldLevel == 3)
			{
				if(Vector3.Distance(transform.position, player.transform.position) <= 35f && !die)
				{
					if(GameControl.beamTimer == 0 && !die)
					{
						GameObject l = Instantiate(beam, player.transform.position, Quaternion.identity) as GameObject;
						l.GetComponent<LineRenderer>().SetPosition(0, player.transform.position);
						l.GetComponent<LineRenderer>().SetPosition(1, transform.position);
						l.GetComponent<LightningBeam>().target = gameObject;
						
						GameControl.beamTimer = 60;
						GameObject lightTemp = Instantiate(GameControl.lightning, transform.position, transform.rotation) as GameObject;
						Vector3 lightPos = lightTemp.transform.position;
						lightPos.y = 5f;
						lightTemp.transform.position = lightPos;
						lightTemp.transform.parent = transform;
						lightTemp.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
						LoseLife();
						if(health < 1)
						{
							DoDie();
						}
						else
						{
							stTimer = 30;
						}
					}
				}
			}
		}
		
		// Toggling rend.enabled each frame makes the mesh flicker for 30 frames. At 0 the mesh
		// stays visible and shieldTouched is cleared, so the next shield contact can hurt again.
		if(stTimer > 0)
		{
			stTimer--;
			blink = !blink;
			rend.enabled = blink;
		}
		else
		{
			rend.enabled = true;
			shieldTouched = false;
		}
		
		// At shield level 3 the shield object itself also hurts enemies within 13.5 units, at most
		// once per blink cycle.
		if(GameControl.shielded && GameControl.shieldLevel >= 3)
		{
			if(!shieldTouched)
			{
				switch(GameControl.shieldLevel)
				{
				case 3:
				{
					if(Vector3.Distance(transform.position, GameControl.shieldObj.transform.position) <= 13.5f && !die)
					{
						shieldTouched = true;
						GameObject lightTemp = Instantiate(GameControl.lightning, transform.position, transform.rotation) as GameObject;
						Vector3 lightPos = lightTemp.transform.position;
						lightPos.y = 5f;
						lightTemp.transform.position = lightPos;
						lightTemp.transform.parent = transform;
						lightTemp.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
						LoseLife();
						if(health < 1)
						{
							DoDie();
						}
						else
						{
							stTimer = 30;
						}
					}
					break;
				}
				}
			}
		}
		
		//burns level firebomb explosion
		if(GameObject.Find("FireBomb_Explosion") != null)
		{
			// LoseLife runs on every frame the enemy stays within 13.5 units of the explosion, so
			// three such frames use up all three hit points.
			if(Vector3.Distance(transform.position,GameObject.Find("FireBomb_Explosion").transform.position) <= 13.5f && !die)
			{
				LoseLife();
			}
		}
	}
	
	/// <summary>
	/// Does nothing after death. Otherwise, with health 3, it destroys lives[2] ("life 3") if that
	/// icon still targets this enemy, lowers health to 2, and calls DoDie when health reaches 0.
	/// </summary>
	void LoseLife()
	{
		if(!die)
		{
			GameObject l = lives[health - 1];
			if(l.GetComponent<HealthTarget>().target == gameObject)
			{
				Destroy(l);
			}
			health--;
			if(health < 1)
			{
				DoDie();
			}
		}
	}
	
	/// <summary>
	/// Called every physics step while touching. Player contact is ignored while Hurt.blinkTimer is
	/// nonzero. Shielded contact damages the enemy once per blink cycle. Unshielded contact starts
	/// a 30-frame player blink and costs the player a life through GameControl.LoseLife.
	/// </summary>
	void OnCollisionStay(Collision other)
	{
		if(other.gameObject.name == "insPlayer" && Hurt.blinkTimer == 0)
		{
			if(GameControl.shielded)
			{
				if(!shieldTouched && !die)
				{
					shieldTouched = true;
					GameObject lightTemp = Instantiate(GameControl.lightning, transform.position, transform.rotation) as GameObject;
					Vector3 lightPos = lightTemp.transform.position;
					lightPos.y = 5f;
					lightTemp.transform.position = lightPos;
					lightTemp.transform.parent = transform;
					lightTemp.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
					LoseLife();
					if(health < 1)
					{
						DoDie();
					}
					else
					{
						stTimer = 30;
					}
				}
			}
			else
			{
				Hurt.blinkTimer = 30;
				GameControl.LoseLife();
			}
		}
		// Bullets are recognised by object name, removed on contact, cost one hit point and leave
		// a blood effect.
		if(other.gameObject.name == "bullet")
		{
			Destroy(other.gameObject);
			LoseLife();
			Instantiate(GameControl.bloodclutt, transform.position, transform.rotation);
		}
		
		//bomb
		if(other.gameObject.name == "FireBomb")
		{
			LoseLife();
		}
	}
	
	/// <summary>
	/// A particle hit from a system named "supernova" removes the enemy without the death
	/// animation, awarding the same 3 points as DoDie. It leaves ash scaled 1.5 in x and y and
	/// smoke at y = 2. Destroy only takes effect at the end of the frame, so the code after it
	/// still runs.
	/// </summary>
	void OnParticleCollision(GameObject other)
	{
		if(other.GetComponent<ParticleSystem>().name == "supernova")
		{
			Destroy(gameObject);
			GameControl.score += 3;
			GameControl.enemyCount--;
			GameObject score = Instantiate(GameControl.scoreText, transform.position, Quaternion.Euler(90,0,0)) as GameObject;
			score.GetComponent<TextMesh>().text =  "+3";
			Vector3 textpos = score.transform.position;
			textpos.y = 20f;
			score.transform.position = textpos;
			GameObject ap = Instantiate(ashPile, transform.position, Quaternion.identity) as GameObject;
			ap.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			GameObject smokeTemp = Instantiate(smoke, transform.position, Quaternion.Euler(90f, 0f, 0f)) as GameObject;
			Vector3 smokePos = smokeTemp.transform.position;
			smokePos.y = 2f;
			smokeTemp.transform.position = smokePos;
			
			// Clears the icons for the hit points still left, since the enemy vanishes without
			// passing through LoseLife.
			for(int i = 1; i <= health; ++i)
			{
				GameObject l = lives[i - 1];
				if(l.GetComponent<HealthTarget>().target == gameObject)
				{
					Destroy(l);
				}
			}
			
		}
		else if(other.GetComponent<ParticleSystem>().name == "FireBomb_Explosion")
		{
			LoseLife();
		}
	}
	
	/// <summary>
	/// The early return makes score, enemyCount and the "+3" text change only once per enemy on
	/// this path. Disabling the BoxCollider ends collision callbacks, and targetPos is pinned to
	/// the current spot.
	/// </summary>
	void DoDie()
	{
		if(die) return;
		gameObject.tag = "Enemy_dead";
		targetPos = transform.position;
		anim.Stop();
		anim.Play("Die");
		
		gameObject.GetComponent<BoxCollider>().enabled = false;
		GameControl.score += 3;
		GameControl.enemyCount--;
		GameObject score = Instantiate(GameControl.scoreText, transform.position, Quaternion.Euler(90,0,0)) as GameObject;
		score.GetComponent<TextMesh>().text =  "+3";
		Vector3 textpos = score.transform.position;
		textpos.y = 20f;
		score.transform.position = textpos;
		die = true;
	}
}
