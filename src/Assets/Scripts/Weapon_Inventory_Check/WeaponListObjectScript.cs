/*
 * Keeps a character's weapon models and bullet spawn points in lists addressed by index, and
 * switches which weapon model is shown. Awake fills the spawn-point list. The weapon list is
 * filled only by AddWeaponsToList, which must run before ActivateWeaponGameobject gets a position
 * other than -1. Activation shows one weapon, passes an IK index to ikScript and selects the
 * current spawn point.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponListObjectScript : MonoBehaviour {

    public IKScript ikScript;
    public List<GunScript> gunEffectScriptList;
    public List<Transform> gunEffectTransformList;
    public BattleSceneSFXScript weaponSFXScript;

    public GameObject knife_basic;
    public GameObject knife_intermediate;
    public GameObject knife_advanced;
    public GameObject machete;
    public GameObject baton;
    public GameObject hammer;
    public GameObject bat_basic;
    public GameObject bat_nailed;
    public GameObject bat_reinforced;
    public GameObject fireAxe;
    public GameObject katana;
    public GameObject sledgeHammer;
    public GameObject barMace;
    public GameObject tacticalKatana;

    public GameObject pistol_basic1;
    public GameObject pistol_basic2;
    public GameObject pistol_intermediate;
    public GameObject pistol_doubleShot;
    public GameObject revolver;
    public GameObject pistol_hiCal;
    public GameObject pistol_custom;

    public GameObject smg_basic;
    public GameObject smg_intermediate;
    public GameObject smg_advanced;

    public GameObject shotgun_sawnoff;

    public GameObject ar_basic;
    public GameObject ar_intermediate;
    public GameObject ar_advanced;
    public GameObject ar_custom;
    public GameObject machinegun;

    public GameObject shotgun_basic;
    public GameObject shotgun_double;
    public GameObject shotgun_intermediate;
    public GameObject shotgun_pump;
    public GameObject shotgun_advanced;

    public GameObject precision_basic;
    public GameObject precision_intermediate1;
    public GameObject precision_intermediate2;
    public GameObject precision_advanced;
    public GameObject precision_custom;

    public GameObject gren_ied;
    public GameObject gren_incendiary;
    public GameObject gren_stun;
    public GameObject gren_smoke;
    public GameObject gren_hallucenogen;

    public GameObject syringe;

    /// <summary>
    /// Each index is the order of addition in AddWeaponsToList, giving 46 entries from knife_basic
    /// at 0 to tacticalKatana at 45. Callers pass these indices as positionIn.
    /// </summary>
    public List<GameObject> weaponList;
    /// <summary>
    /// Seven entries, indexed in the order AddBulletSpawnPointsToList appends them, and read by
    /// bulletSpawnPositionIn.
    /// </summary>
    public List<Transform> bulletSpawnPointList;


    /// <summary>
    /// Set only when ActivateWeaponGameobject gets a spawn index other than -1. Otherwise it keeps
    /// its previous value, which is null before the first such call.
    /// </summary>
    public Transform currentBulletSpawnPoint;


    public Transform oneHandBulletSpawn1;
    public Transform twoHandBulletSpawn1;

    public Transform oneHandBulletSpawn2;
    public Transform twoHandBulletSpawn2;

    public Transform oneHandBulletSpawn3;
    public Transform twoHandBulletSpawn3;
    public Transform twoHandBulletSpawn4;

    public Transform oneHandMuzzleSpawn1;
    public Transform twoHandMuzzleSpawn1;

    public Transform oneHandMuzzleSpawn2;
    public Transform twoHandMuzzleSpawn2;

    public Transform oneHandMuzzleSpawn3;
    public Transform twoHandMuzzleSpawn3;
    public Transform twoHandMuzzleSpawn4;

    //IK TRANSFORMS
    public Transform twoHMeleeLHandPos1;
    public Transform twoHRangedLHandPos1;
    public Transform oneHRangedLHandPos1;

    // Use this for initialization
    void Awake () {

        // Filling the list in Awake makes the spawn points ready before Start or any later call. A
        // second call would append seven more entries, though indices 0 to 6 would still name the
        // same transforms.
        AddBulletSpawnPointsToList();

    }

    private void Start()
    {
        // Start runs after every Awake, so ikScript must already hold its character reference
        // here.
        weaponSFXScript.characterMainScript = ikScript.characterMainScript;
    }

	//METHOD THAT GETS CALLED WHEN THE GAME NEEDS TO ACTIVATE THE WEAPON GAMEOBJECT.
	public void ActivateWeaponGameobject (int positionIn, int ikListPositionIn, int bulletSpawnPositionIn) {

		//HANDLES THE UNARMED CASE
		if (positionIn == -1) {

            // -1 means unarmed. Every weapon model is hidden, and the IK position and current
            // spawn point are left as they were.
            DeactivateAllWeaponObjects();

		}

		else {

			//ACTIVATES THE WEAPON AT THE APPROPRIATE POSITON
			weaponList [positionIn].SetActive (true);
			//SETS THE CURRENT IK POSITION
			ikScript.SetCurrentIKPosition (ikListPositionIn);

			//SETS THE BULLET SPAWN POINT FOR THE APPROPIATE WEAPON TYPE
			if (bulletSpawnPositionIn != -1) {
				
				// An index of -1 keeps the previous spawn point. Otherwise 1 selects
				// twoHandBulletSpawn1 and 6 selects twoHandBulletSpawn4, for example. Activating a
				// weapon does not hide the one shown before, so a caller switching weapons hides
				// the old index first.
				currentBulletSpawnPoint = bulletSpawnPointList [bulletSpawnPositionIn];

			}
		}
	}

	public void DeactivateWeaponGameobject(int positionIn) {

		// There is no bounds check. Any index below 0 or past the end throws
		// ArgumentOutOfRangeException, including -1, which only ActivateWeaponGameobject treats as
		// unarmed.
		weaponList [positionIn].SetActive (false);

	}

	public void DeactivateAllWeaponObjects() {

		// The loop runs over the current count, so it does nothing while the list is still empty.
		for (int i = 0; i < weaponList.Count; i++) {
			DeactivateWeaponGameobject (i);
		}
	}

	//ADDS EACH WEAPON OBJECT PREFAB TO THE WEAPON LIST. USED AS A REFERENCE FOR GAME PROCESSES THAT NEED TO SET APPROPRIATE WEAPON OBJECTS ACTIVE OR INACTIVE.
	public void AddWeaponsToList() {

		if (GameOptionsScript.playerLogEnabled) {

			Debug.Log ("WEAPONLISTOBJECTSCRIPT.ADDWEAPONSTOLIST. METHOD CALLED.");

		}

        //ADD WEAPONS IN ORDER OF THEIR ID PREFAB NUMBERS. USE THE COMMAND LIST.COUNT TO VERIFY THAT LIST HAS THE RIGHT NUMBER OF SLOTS
        weaponList.Add(knife_basic);
        weaponList.Add(knife_intermediate);
        weaponList.Add(knife_advanced);
        weaponList.Add(machete);
        weaponList.Add(baton);
        weaponList.Add(hammer);
        weaponList.Add(bat_basic);
        weaponList.Add(bat_nailed);
        weaponList.Add(bat_reinforced);
        weaponList.Add(fireAxe);
        weaponList.Add(katana);
        weaponList.Add(sledgeHammer);
        weaponList.Add(pistol_basic1);
        weaponList.Add(pistol_basic2);
        weaponList.Add(pistol_intermediate);
        weaponList.Add(pistol_doubleShot);
        weaponList.Add(revolver);
        weaponList.Add(pistol_hiCal);
        weaponList.Add(pistol_custom);
        weaponList.Add(smg_basic);
        weaponList.Add(smg_intermediate);
        weaponList.Add(smg_advanced);
        weaponList.Add(shotgun_sawnoff);
        weaponList.Add(ar_basic);
        weaponList.Add(ar_intermediate);
        weaponList.Add(ar_advanced);
        weaponList.Add(ar_custom);
        weaponList.Add(machinegun);
        weaponList.Add(shotgun_basic);
        weaponList.Add(shotgun_double);
        weaponList.Add(shotgun_intermediate);
        weaponList.Add(shotgun_pump);
        weaponList.Add(shotgun_advanced);
        weaponList.Add(precision_basic);
        weaponList.Add(precision_intermediate1);
        weaponList.Add(precision_intermediate2);
        weaponList.Add(precision_advanced);
        weaponList.Add(precision_custom);
        weaponList.Add(gren_ied);
        weaponList.Add(gren_incendiary);
        weaponList.Add(gren_stun);
        weaponList.Add(gren_smoke);
        weaponList.Add(gren_hallucenogen);
        weaponList.Add(syringe);
        // barMace and tacticalKatana come after syringe, at 44 and 45, not beside the other melee
        // fields. Inserting an entry anywhere would shift every later index that callers pass in.
        weaponList.Add(barMace);
        weaponList.Add(tacticalKatana);
    }

	//ADDS ALL ONE HAND AND TWO HAND BULLET AND MUZZLE SPAWN POINTS TO THE TRANSFORM LIST
	public void AddBulletSpawnPointsToList() {

		// The append order gives 0 oneHand1, 1 twoHand1, 2 oneHand2, 3 twoHand2, 4 oneHand3, 5
		// twoHand3 and 6 twoHand4.
		bulletSpawnPointList.Add (oneHandBulletSpawn1);
		bulletSpawnPointList.Add (twoHandBulletSpawn1);

		bulletSpawnPointList.Add (oneHandBulletSpawn2);
		bulletSpawnPointList.Add (twoHandBulletSpawn2);

		bulletSpawnPointList.Add (oneHandBulletSpawn3);
		bulletSpawnPointList.Add (twoHandBulletSpawn3);
		bulletSpawnPointList.Add (twoHandBulletSpawn4);
	}



}
