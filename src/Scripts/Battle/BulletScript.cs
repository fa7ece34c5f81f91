/*
 * Controls a bullet that flies for up to three seconds. SetupBulletScript must be called first to
 * store the target, start the lifetime countdown and push the rigidbody forward. After that,
 * trigger contacts end bullets meant to hit their target, and solid collisions end bullets meant
 * to miss when they strike scenery.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {


	public BattleControlScript battleControlScript;

	public Transform thisTransform;

	public Rigidbody thisRB;

	public MeshRenderer thisRenderer;

	public BoxCollider thisCollider;

	public Vector3 direction;

	public bool isActive;

	public float estHitTime;

	public bool bulletHitsTarget;

	public bool bulletAimedAtCharacter;

	public int targetCharacterID;

	private float timeDeltaCache;

	public float bulletLifeTime = 3f;

	// Update is called once per frame
	void Update () {

		// The countdown runs only after setup, so a bullet that was never configured does not
		// expire on its own.
		if (isActive)
		{
			timeDeltaCache = Time.deltaTime;
			bulletLifeTime -= timeDeltaCache;
			if (bulletLifeTime < 0)
			{
				Destroy(gameObject);

			}
		}
	
	}

		void OnTriggerEnter(Collider other)
	{
		// A bullet set to miss ignores triggers, and a hitting bullet ends only on a matching ID,
		// so it passes through other characters and objects.
		if (bulletHitsTarget)
		{
			if (!bulletAimedAtCharacter)
			{
				// For scenery targets, targetCharacterID is compared against the object's objectID
				// rather than a character ID.
				if (other.gameObject.tag == "InteractableEnvObject")
				{
					InteractableEnvironmentObject testIEO = other.gameObject.GetComponent<InteractableEnvironmentObject>();
					int hitObjectID = testIEO.objectID;
					Debug.Log("BulletScript.OnTriggerEnter. Target ID: " + targetCharacterID + " hit object ID: " + hitObjectID);
					if (targetCharacterID == hitObjectID)
					{
						thisRenderer.enabled = false;
						thisRB.velocity = Vector3.zero;
						Destroy(gameObject);
					}
				}
			}
			else
			{
			    if (other.gameObject.tag == "Character")
                {
                    CharacterMainScript hitCharScript = other.gameObject.GetComponent<CharacterMainScript>();
                    int hitCharID = hitCharScript.characterID;
                    if (targetCharacterID == hitCharID)
                    {
                        // Blood spawns at the victim's body target point, not at the bullet's
                        // position.
                        Instantiate(battleControlScript.bulletBloodPrefab, hitCharScript.bodyTargetTransform.position, Quaternion.identity);
                        Destroy(gameObject);
                    }
                }
			}
	

		}
	}

	void OnCollisionEnter(Collision collision)
	{

		Debug.Log("BulletScript.OnCollisionEnter. Collision detected with tag: " + collision.gameObject.tag);

		// Other tags have no effect here; on these surfaces the bullet stops, spawns a ricochet at
		// the first contact point and is destroyed.
		if (collision.gameObject.tag == "Structure" || collision.gameObject.tag == "Ground" || collision.gameObject.tag == "UntaggedWall")
		{
			thisRenderer.enabled = false;
			thisRB.velocity = Vector3.zero;
			
			battleControlScript.InstantiateBulletRichochet(collision.contacts[0].point);
			
			Destroy(gameObject);
		}

	}

	public void SetupBulletScript(Vector3 directionIn, bool bulletHitsIn, int targetCharacterIDIn, BattleControlScript battleControlScriptIn, bool bulletAimedAtCharacterIn)
	{
		battleControlScript = battleControlScriptIn;
		direction = directionIn;
		bulletLifeTime = 3f;
		isActive = true;
		bulletHitsTarget = bulletHitsIn;
        bulletAimedAtCharacter = bulletAimedAtCharacterIn;
		if (!bulletHitsTarget)
		{
			// Making the collider solid is what lets a missing bullet reach OnCollisionEnter and
			// ricochet off scenery.
			thisCollider.isTrigger = false;
		}
		targetCharacterID = targetCharacterIDIn;
		// The force follows thisTransform.forward; the direction argument is only stored.
		thisRB.AddForce(thisTransform.forward * 200f);
	}
}
