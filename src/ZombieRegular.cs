/*
 * An enemy that chases and attacks the player and handles its own death. Update runs only while
 * the player object exists and AttackMode is on. It picks animations by distance, steers the
 * NavMeshAgent when the player is within RadiusDistance and strikes within 1.4 units. TakeDamage
 * lowers HP and calls Die, which turns AttackMode off, counts the kill and starts DieAction to
 * score, drop loot and destroy the object. CanHurtPlayer makes each new hit wait until
 * DoDamageAction resets it.
 */
using UnityEngine;
using System.Collections;

public class ZombieRegular : MonoBehaviour
{
	public int HP = 10;
	public int Damage = 2;
	public bool CanHurtPlayer = true;
	public float RadiusDistance = 15.0f;
	/// <summary>
	/// Keeps the starting HP, since HP falls with damage; the death score is based on this value.
	/// </summary>
	private int HPTemp;
	public bool FootstepPlay;
	/// <summary>
	/// Holds 0 or 1, because integer Random.Range excludes 2, and picks which damage sound this
	/// zombie plays.
	/// </summary>
	private int SoundID;
	public bool isArcade;
	public bool isBigZombieMode;

	public bool AttackMode = true; //Hostile Toward Player

	// Use this for initialization
	void Start ()
	{
		SoundID = Random.Range(0,2);
		
		HPTemp = HP;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Beyond RadiusDistance the zombie walks while its agent has more than 1.2 units left and
		// idles below that; at exactly 1.2, neither animation is blended.
		if (GameObject.Find("[PlayerObject]") != null && AttackMode)
		{
			//New Animation Handler
			if (Vector3.Distance(this.transform.position, GameObject.Find("[PlayerObject]").transform.position) >= RadiusDistance && this.GetComponent<NavMeshAgent>().remainingDistance > 1.2f)
			{
				this.GetComponent<Animation>().Blend("Zombie_Walk");
			}
			else if (Vector3.Distance(this.transform.position, GameObject.Find("[PlayerObject]").transform.position) >= RadiusDistance && this.GetComponent<NavMeshAgent>().remainingDistance < 1.2f)
			{
				this.GetComponent<Animation>().Blend("Zombie_Idle");
			}

			//New Animation Handler
			if (Vector3.Distance (this.transform.position, GameObject.Find ("[PlayerObject]").transform.position) < RadiusDistance && Vector3.Distance (this.transform.position, GameObject.Find ("[PlayerObject]").transform.position) > 1.4f)
			{
				// Between 1.4 units and RadiusDistance, the agent is re-pointed at the player each
				// frame, and the footstep audio restarts whenever it stops while more than 1.3
				// units remain.
				this.GetComponent<NavMeshAgent>().destination = GameObject.Find("[PlayerObject]").transform.position;
				this.GetComponent<Animation>().Blend("Zombie_Walk");
				if (this.GetComponent<NavMeshAgent>().remainingDistance > 1.3f && this.GetComponent<AudioSource>().isPlaying == false)
				{
					this.GetComponent<AudioSource>().Play();
				}
			}

			// CanHurtPlayer is cleared before the hit and restored 0.75 seconds later in
			// DoDamageAction, so contact deals Damage at most once per 0.75 seconds.
			if (Vector3.Distance(this.transform.position, GameObject.Find("[PlayerObject]").transform.position) < 1.4f && CanHurtPlayer == true)
			{
				CanHurtPlayer = false;
				DoDamage();
			}
		}
	}

	/// <summary>
	/// Only WeaponID 0 lowers HP; any other id leaves HP unchanged but still runs the death and
	/// retarget checks.
	/// </summary>
	public void TakeDamage (int WeaponID, int Damage)
	{
		switch (WeaponID)
		{
		case 0:
			this.GetComponent<Animation>().Play("Zombie_Damage");
			PlayZombieSound("Damage");
			HP -= Damage;
			break;
		default:
			break;
		}
		// Retargeting needs HP above 1, so a zombie left at exactly 1 HP does not re-path toward
		// the player here.
		if (HP < 1)
		{
			Die();
		}
		if (GameObject.Find("[PlayerObject]") != null && HP > 1)
		{
			this.GetComponent<NavMeshAgent>().destination = GameObject.Find("[PlayerObject]").transform.position;
		}
	}

	public void PlayZombieSound (string StateID)
	{
		// Any StateID other than "Damage" plays nothing.
		switch (StateID)
		{
		case "Damage":
			if (SoundID == 0)
			{
				GameObject.Find("[ZombieDamage]").GetComponent<AudioSource>().Play();
			}
			else if (SoundID == 1)
			{
				GameObject.Find("[ZombieDamage2]").GetComponent<AudioSource>().Play();
			}
			break;
		}

	}

	public void DoDamage ()
	{
		StartCoroutine ("DoDamageAction");
	}

	private IEnumerator DoDamageAction ()
	{
		this.GetComponent<Animation>().Blend("Zombie_Attack");
		GameObject.Find("[PlayerObject]").GetComponent<PlayerMovement>().TakeDamage(Damage);
		yield return new WaitForSeconds(0.75f);
		CanHurtPlayer = true;
	}

	private void Die ()
	{
		// Turning AttackMode off stops Update's chase and attack logic, and disabling the agent
		// stops the zombie moving.
		this.gameObject.layer = 0;
		AttackMode = false;
		CheckKillNum();
		GameObject.Find("[PlayerObject]").GetComponent<PlayerMovement>().CursorObject.SetActive(false);
		this.GetComponent<NavMeshAgent>().enabled = false;
		this.gameObject.name = "ZombieRegular[Dead]";
		StartCoroutine("DieAction");
	}

	private IEnumerator DieAction ()
	{
		this.GetComponent<Animation>().Blend("Zombie_Death");
		yield return new WaitForSeconds(0.05f);
		GameObject.Find("[BodyFall]").GetComponent<AudioSource>().Play();

		// After the fall sound, 1.4 seconds pass before scoring and removal, giving the death
		// animation time to play.
		yield return new WaitForSeconds(1.4f);
		
		if (isArcade == true)
		{
			GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().ZombiesKilled++;

			GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().ZombiesLeft--;

			// Points are floor(starting HP × agent speed × 25), so 10 HP at speed 3.5 gives 875.
			GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().PointAdd(Mathf.FloorToInt(HPTemp * this.GetComponent<NavMeshAgent>().speed * 25f));

			GameObject.Find("[ArcadeModeManager]").GetComponent<ArcadeModeManager>().UpdateZombiesLeft();
		}

		if (isBigZombieMode == true)
		{
			GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().ZombiesKilled++;

			GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().ZombiesLeft--;

			GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().PointAdd(Mathf.FloorToInt(HPTemp * this.GetComponent<NavMeshAgent>().speed * 25f));

			GameObject.Find("[BigZombieModeManager]").GetComponent<BigZombieModeManager>().UpdateZombiesLeft();
		}
		
		// Loot drops only when a DropZombie component is attached.
		if (this.GetComponent<DropZombie>() != null)
		{
			this.GetComponent<DropZombie>().DropItem();
		}
		yield return new WaitForSeconds(0.05f);
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Achievements are reported when the stored total equals exactly 1, 10, 25, 50, 100, 250 or
	/// 500 and the player is signed in.
	/// </summary>
	private void CheckKillNum ()
	{
		// A missing or zero total becomes 1; otherwise it rises by one. The new total is sent to
		// the kill leaderboard when signed in to Google Play.
		if (PlayerPrefs.HasKey("ZombieKillsTotal") == false || PlayerPrefs.GetInt("ZombieKillsTotal") == 0)
		{
			PlayerPrefs.SetInt("ZombieKillsTotal", 1);
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportScore (PlayerPrefs.GetInt("ZombieKillsTotal"), UndeadThreatResources.leaderboard_zombie_kills, success => { });
			}
		}
		else if (PlayerPrefs.GetInt("ZombieKillsTotal") != 0)
		{
			PlayerPrefs.SetInt("ZombieKillsTotal", (PlayerPrefs.GetInt("ZombieKillsTotal") + 1));
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportScore (PlayerPrefs.GetInt("ZombieKillsTotal"), UndeadThreatResources.leaderboard_zombie_kills, success => { });
			}
		}
		//Achievements Check
		if (PlayerPrefs.GetInt("ZombieKillsTotal") == 1)
		{
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportProgress ("ACHIEVEMENT_FIRST_KILL_ID", 100.0f, success => { });
			}
		}
		else if (PlayerPrefs.GetInt("ZombieKillsTotal") == 10)
		{
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportProgress ("ACHIEVEMENT_10_KILLS_ID", 100.0f, success => { });
			}
		}
		else if (PlayerPrefs.GetInt("ZombieKillsTotal") == 25)
		{
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportProgress ("ACHIEVEMENT_25_KILLS_ID", 100.0f, success => { });
			}
		}
		else if (PlayerPrefs.GetInt("ZombieKillsTotal") == 50)
		{
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportProgress ("ACHIEVEMENT_50_KILLS_ID", 100.0f, success => { });
			}
		}
		else if (PlayerPrefs.GetInt("ZombieKillsTotal") == 100)
		{
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportProgress ("ACHIEVEMENT_100_KILLS_ID", 100.0f, success => { });
			}
		}
		else if (PlayerPrefs.GetInt("ZombieKillsTotal") == 250)
		{
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportProgress ("ACHIEVEMENT_250_KILLS_ID", 100.0f, success => { });
			}
		}
		else if (PlayerPrefs.GetInt("ZombieKillsTotal") == 500)
		{
			if (InitMenu.IsConnectedToGooglePlay == true)
			{
				Social.ReportProgress ("ACHIEVEMENT_500_KILLS_ID", 100.0f, success => { });
			}
		}


	}

}
