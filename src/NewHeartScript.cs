/*
 * Heart pickup: a Player- or Weapon-tagged collider whose own object carries a HealthScript with
 * hp below 4 is healed by 1, and the pickup is destroyed; at hp 4 or more the pickup stays in
 * place.
 */
using UnityEngine;

public class NewHeartScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (otherCollider.gameObject.tag == "Player" || otherCollider.gameObject.tag == "Weapon")
        {
            HealthScript playerHealth = otherCollider.GetComponent<HealthScript>();
            if (playerHealth != null)
            {
                if (playerHealth.hp < 4)
                {
                    playerHealth.Heal(1);
                    Destroy(gameObject);
                }
                
            }
        }
    }

}
