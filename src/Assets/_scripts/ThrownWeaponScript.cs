using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Component of the grenade prefab (BattleControlScript.grenadePrefab, passed to each character). CharacterMainScript.StartThrowAttack
//instantiates it at the thrower's weapon, passes it the damage, item effect and target, and runs SimulateGrenadeThrow: the grenade flies to
//the target tile, then explodes (damage to everyone in the blast) or applies its item effect to the tiles (fire, smoke), and the thrower's attack is concluded.
//A grenade caught by a defuser lands without going off.
public class ThrownWeaponScript : MonoBehaviour {

	public CharacterMainScript throwerScript;
	public BattleControlScript battleControlScript;
	public MapDataScript mapDataScript;

	public Light grenadeLight;
	public AudioSource audioSource;

	//Grenade models, one for each grenade of the weapon list (Enums.weaponListPositions)
	public GameObject gren_ied;
	public GameObject gren_incendiary;
	public GameObject gren_stun;
	public GameObject gren_smoke;
	public GameObject gren_hallucenogen;

	public float baseDamage;
	public float damageMultiplier;
	public ItemEffect grenadeItemEffect;
	public bool isLethal;
	public int minimumLethality;

	public bool hitsTargetTile;
	public bool hasCourtMartial;

	public Vector2 gridTarget;
	public Vector3 physicalDestination;

	public float flightDuration = 0.8f;
	public float arcHeight = 2f;
	public int blastRange = 1; //blast covers the target tile and the tiles around it (the grenade splash area)

	public void SetGrenadeAttributes(float baseDamageIn, float damageMultiplierIn, ItemEffect itemEffectIn, bool isLethalIn)
	{
		baseDamage = baseDamageIn;
		damageMultiplier = damageMultiplierIn;
		grenadeItemEffect = itemEffectIn;
		isLethal = isLethalIn;
		// Reads grenadeItemEffect.effectType, so itemEffectIn must not be null.
		Debug.Log("ThrownWeaponScript.SetGrenadeAttributes. Method called. Base damage: " + baseDamage + " multiplier: " + damageMultiplier + " effect type: " + grenadeItemEffect.effectType + " lethal: " + isLethal);
	}

	//Sets the model of the thrown grenade active, the others inactive (-1 hides them all)
	public void ActivateCorrectGrenadeModel(int weaponListPositionIn)
	{
		gren_ied.SetActive(weaponListPositionIn == (int)Enums.weaponListPositions.gren_ied);
		gren_incendiary.SetActive(weaponListPositionIn == (int)Enums.weaponListPositions.gren_incendiary);
		gren_stun.SetActive(weaponListPositionIn == (int)Enums.weaponListPositions.gren_stun);
		gren_smoke.SetActive(weaponListPositionIn == (int)Enums.weaponListPositions.gren_smoke);
		gren_hallucenogen.SetActive(weaponListPositionIn == (int)Enums.weaponListPositions.gren_hallucenogen);
	}

	public void SetGridTarget(Vector2 gridTargetIn)
	{
		gridTarget = gridTargetIn;
	}

	public void SetPhysicalDestination(Vector3 physicalDestinationIn)
	{
		physicalDestination = physicalDestinationIn;
	}

	/// <summary>
	/// Order is flight, outcome, hide model and light, 0.5s, conclude the thrower's attack, 1s,
	/// destroy. defusingCharacterIn is only dereferenced when hasBeenDefusedIn is true, so it may
	/// be null otherwise.
	/// </summary>
	public IEnumerator SimulateGrenadeThrow(bool hasBeenDefusedIn, CharacterMainScript defusingCharacterIn, CharacterMainScript throwerIn)
	{
		Debug.Log("ThrownWeaponScript.SimulateGrenadeThrow. Method called. Target tile: " + gridTarget + " hits target tile: " + hitsTargetTile + " defused: " + hasBeenDefusedIn);

		//Fly in an arc from the thrower's hand to the target tile
		Vector3 startPosition = transform.position;
		float flightTimeElapsed = 0;
		while (flightTimeElapsed < flightDuration)
		{
			flightTimeElapsed += Time.deltaTime;
			// Clamped because the last frame's deltaTime can push elapsed past flightDuration; at
			// 1 the arc term returns to zero instead of going negative.
			float flightProgress = Mathf.Clamp01(flightTimeElapsed / flightDuration);

			Vector3 newPosition = Vector3.Lerp(startPosition, physicalDestination, flightProgress);
			// 4 * p * (1 - p) is 0 at both ends and 1 at p = 0.5, so the grenade rises arcHeight
			// above the straight line at mid-flight (2 units by default) and starts and lands on
			// the line.
			newPosition.y += arcHeight * 4f * flightProgress * (1f - flightProgress);
			transform.position = newPosition;

			//Light goes red 0.12s before landing if the throw hits the target tile
			if (hitsTargetTile && flightDuration - flightTimeElapsed <= 0.12f)
			{
				grenadeLight.color = Color.red;
			}

			yield return null;
		}
		// Also places the grenade when flightDuration is zero or less and the loop never runs.
		transform.position = physicalDestination;

		if (hasBeenDefusedIn)
		{
			//Caught by the defuser (who has been given the grenade): no detonation. The defuser takes up the weapon cached before the catch.
			Debug.Log("ThrownWeaponScript.SimulateGrenadeThrow. Grenade caught by " + defusingCharacterIn.charContainer.characterName + ". No detonation.");
			defusingCharacterIn.selectedEquippedItemPos = defusingCharacterIn.lastEquippedItemPos;
			defusingCharacterIn.selectedEquippedItemUseMode = defusingCharacterIn.lastEquippedUseModePos;
			// Runs after both positions are restored and before selectedItem is read on the next
			// line.
			defusingCharacterIn.CacheSelectedUsableItem();
			defusingCharacterIn.characterMovementScript.SetEquipmentAnimationTypeParameter(defusingCharacterIn.selectedItem.animationType);
		}
		else if (grenadeItemEffect.effectType == (int)Enums.itemEffectEnums.Burning || grenadeItemEffect.effectType == (int)Enums.itemEffectEnums.Smoke)
		{
			//Fire and smoke grenades apply their effect to the tiles (fire damage per turn is the grenade damage)
			audioSource.volume = GameOptionsScript.sfxVolume;
			if (grenadeItemEffect.effectType == (int)Enums.itemEffectEnums.Burning)
			{
				audioSource.PlayOneShot(mapDataScript.incendiarySFX);
			}
			else
			{
				audioSource.PlayOneShot(mapDataScript.smokeSFX);
			}
			// Damage passed is the product, e.g. base 10 with multiplier 1.5 gives 15.
			mapDataScript.ApplyItemEffectsToTiles(throwerIn, (int)gridTarget.x, (int)gridTarget.y, grenadeItemEffect, baseDamage * damageMultiplier);
		}
		else
		{
			// Waits for the whole blast so damage is dealt before the model is hidden and the
			// attack is concluded.
			yield return StartCoroutine(Explode(throwerIn));
		}

		ActivateCorrectGrenadeModel(-1);
		grenadeLight.enabled = false;

		yield return new WaitForSeconds(0.5f);

		throwerIn.ConcludeThrowAttack(hitsTargetTile);

		//Let the sound play out before removing the grenade
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}

	IEnumerator Explode(CharacterMainScript attackerScriptIn)
	{
		List<Vector2> explosionTiles = battleControlScript.GetSurroundingTiles(gridTarget, blastRange, true, true, true, true);
		List<CharacterMainScript> charactersCaughtInBlast = new List<CharacterMainScript>();

		for (int i = 0; i < explosionTiles.Count; i++)
		{
			// Occupants are collected before the 0.3s wait, so a character who moves onto a blast
			// tile during it is not hit.
			if (mapDataScript.tileDataArray[(int)explosionTiles[i].x, (int)explosionTiles[i].y].isOccupied)
			{
				charactersCaughtInBlast.Add(mapDataScript.tileDataArray[(int)explosionTiles[i].x, (int)explosionTiles[i].y].occupantScript);
			}
		}

		Debug.Log("ThrownWeaponScript.Explode. Number of explosion tiles: " + explosionTiles.Count + " characters caught in the blast: " + charactersCaughtInBlast.Count);

		for (int i = 0; i < charactersCaughtInBlast.Count; i++)
		{
			if (charactersCaughtInBlast[i].currentTilePosition != gridTarget) //the character on the target tile has no direction to face
			{
				charactersCaughtInBlast[i].characterMovementScript.StartStationaryRotationToTilePosition(gridTarget);
			}
		}

		// Gives the rotations started above time to play before the blast.
		yield return new WaitForSeconds(0.3f);

		mapDataScript.HandleExplosionEffect((int)gridTarget.x, (int)gridTarget.y);

		audioSource.volume = GameOptionsScript.sfxVolume;
		audioSource.PlayOneShot(mapDataScript.explosionSFX);
		yield return new WaitForSeconds(0.05f);

		float damage = baseDamage * damageMultiplier;
		for (int i = 0; i < charactersCaughtInBlast.Count; i++)
		{
			// Checked at damage time, after the waits, so anyone made incapable in the meantime is
			// skipped.
			if (charactersCaughtInBlast[i].isCombatCapable)
			{
				if (hasCourtMartial && charactersCaughtInBlast[i].isLeader)
				{
					charactersCaughtInBlast[i].HandleExplosiveDamage(damage * Enums.courtMartialVSLeaderDamage, gridTarget, attackerScriptIn, minimumLethality);
				}
				else
				{
					charactersCaughtInBlast[i].HandleExplosiveDamage(damage, gridTarget, attackerScriptIn, minimumLethality);
				}
			}
		}

		//Interactable environment objects in the blast go off at the end of the turn, as with fire
		for (int i = 0; i < explosionTiles.Count; i++)
		{
			TileScript tempTileScript = mapDataScript.tileDataArray[(int)explosionTiles[i].x, (int)explosionTiles[i].y];
			// Objects already flagged are skipped, so each is prepared once however many blasts or
			// fires reach it.
			if (tempTileScript.interactableEnvObjectScript != null && !tempTileScript.interactableEnvObjectScript.willDetonateAtTurnEnd)
			{
				tempTileScript.interactableEnvObjectScript.PrepareInteractableObjectForDetonation(attackerScriptIn);
			}
		}
	}
}
