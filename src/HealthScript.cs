/*
 * Tracks hit points, taking damage from overlapping chopScript objects that are chopping, with an
 * invTime lockout cleared in Update. Damage branches on tag: players play a hit sound and stagger,
 * bosses notify WitchScript, and at zero hp the matching Die runs or the object is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class HealthScript : MonoBehaviour {

	float oldTime;
public int hp=1;
	bool mayDamage = true;
	public float invTime = 0.5f;

	// Use this for initialization
	void Start () {
		oldTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Hit at 3.0 with invTime 0.5 allows damage again after 3.5.
		if(!mayDamage && (Time.time>oldTime+invTime))
		{
			mayDamage = true;
		}
	}

	public void Damage(int damageCount)
	{
		
		if(tag=="Player")
		{
			AudioClip[] clips = GetComponent<PlayerScript>().HitSound;
			AudioSource source = GetComponent<AudioSource>();
			AudioClip clip = clips[Random.Range(0, clips.Length)];
			source.PlayOneShot(clip, 1);
			if(GetComponent<PlayerScript>().isBoss && !GetComponent<PlayerScript>().Invincible)
			{
				GetComponent<PlayerScript>().Score-=10;
				GetComponent<PlayerScript>().LessScore();
			}
		}
		hp -= damageCount;
		if(tag!="Enemy")
		{
			PlayerScript ps = GetComponent<PlayerScript>();
		if(ps!=null)	
		{
		ps.Stagger();
		// An isBoss player returns here, so hp can fall below zero without dying.
		if(ps.isBoss)
		{
		return;
		}
		}
		}
		if(tag=="Boss")
		{
		GetComponent<WitchScript>().Damage();
		}
		
		if(hp<=0)
		{
			PlayerScript player = GetComponent<PlayerScript>();
		if(player!=null)
		{
		if(player.isBoss==false)
		{
		player.Die();
		}
		}
		if(tag=="Enemy")
		{
		EnemyScript enemy = GetComponent<EnemyScript>();
		if(enemy!=null)
		{
		enemy.Die();
		// Returning skips Destroy, while the skeleton path falls through to it.
		return;
		}
		else
		{
 		SpookySkeletonScript skeleton = GetComponent<SpookySkeletonScript>();
 		if(skeleton!=null)
		{
		skeleton.Die();
		}
		
		}
		}
		if(tag=="Boss")
		{
		GetComponent<WitchScript>().Die();
		}else
		{
		print("he");	
		Destroy(gameObject);
		}
		
		}
	}
	
	public void Heal(int healCount)
	{
		hp+=healCount;
	}
	void OnTriggerStay2D(Collider2D otherCollider)
	{
		
	chopScript cs = otherCollider.gameObject.GetComponent<chopScript>();
		if(cs!=null)
		{	
		if(mayDamage && cs.chopping)
		{
		Damage(cs.damage);
		// This blocks further chops until Update reopens the window.
		mayDamage = false;
		oldTime = Time.time;
		}
}
}
}
