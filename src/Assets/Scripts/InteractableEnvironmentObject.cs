/*
 * Models a map object, a fuel barrel or a gas canister, that tracks nearby characters and can be
 * detonated. Trigger events sort characters into adjacentPlayers or adjacentEnemies and register
 * this object with each character. PrepareInteractableObjectForDetonation arms it for turn end and
 * flags the manager. DetonateIEO then either spreads a burning effect over tiles or runs the
 * Explode coroutine, and by default unlinks the object from characters, the manager and its tile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class InteractableEnvironmentObject : MonoBehaviour
{
    public MapDataScript mapDataScript;
    public TileScript tileScript;
    public GameObject thisObject;
    public StructureScript structureScript;
    public AudioSource audioSource;
    public AdditionalTargetCTH additionalTargetCTHDisplay;
    public ParticlePlayground.PlaygroundParticlesC environmentParticlesC;
    public CharacterMainScript characterWhoActivated;
    public MeshCollider detector;

    /// <summary>
    /// These lists change only through the enter and leave handlers and
    /// RemoveAllReferencesToThisObject; on removal, entries are matched by characterID.
    /// </summary>
    public List<CharacterMainScript> adjacentPlayers = new List<CharacterMainScript>();
    public List<CharacterMainScript> adjacentEnemies = new List<CharacterMainScript>();

    public bool activatedByMelee;
    public bool activatedByFirearms;
    public bool activatedByExplosives;

    public enum environmentObjectTypeEnum
    {
        FuelBarrel,
        GasCanister
    }

    /// <summary>
    /// This is compared against environmentObjectTypeEnum as an int, and any value other than
    /// FuelBarrel takes the gas-canister explosion path in DetonateIEO.
    /// </summary>
    public int environemntObjectType;
    public string objectName;
    public string whatDoesThisDo;
    public Vector2 tileGridPosition;
    public int objectID;

    // Settings and Trigger variables
    public bool hasBeenActivated;
    /// <summary>
    /// Set by PrepareInteractableObjectForDetonation and read by the manager's
    /// CheckHowManyIEOsTrigger, while hasBeenActivated guards DetonateIEO so it runs only once.
    /// </summary>
    public bool willDetonateAtTurnEnd;
    /// <summary>
    /// Barrels pass this to ApplyItemEffectsToTiles, while gasCanDamage goes to Explode for
    /// canisters.
    /// </summary>
    public float fuelBarrelPerTurnDamage = 4f;
    public float gasCanDamage = 18f;

    /// <summary>
    /// This only arms the object and nothing explodes here. The attacker is stored as
    /// characterWhoActivated so that later effects and damage name them, and the particles switch
    /// to the manager's triggeredGradient.
    /// </summary>
    public void PrepareInteractableObjectForDetonation (CharacterMainScript attackerScriptIn)
    {
        willDetonateAtTurnEnd = true;
        mapDataScript.battleControlScript.ieoManagerScript.interactableObjectTriggersAtEndTurn = true;
        characterWhoActivated = attackerScriptIn;
        environmentParticlesC.lifetimeColor = mapDataScript.battleControlScript.ieoManagerScript.triggeredGradient;
    }

    /// <summary>
    /// Runs at most once per object because hasBeenActivated is set on entry. ieoIsProp changes
    /// only the barrel path, and remove controls whether the object is afterwards unlinked from
    /// characters, the manager list and its tile.
    /// </summary>
    public void DetonateIEO(bool ieoIsProp = false, bool remove = true)
    {
        Debug.Log("IEO.Detoniate. Prop: " + ieoIsProp + " remove: " + remove);
        if (!hasBeenActivated)
        {
            hasBeenActivated = true;
            additionalTargetCTHDisplay.SetActiveState(false);
            // Disabling the detector collider stops it from picking up further characters.
            detector.enabled = false;
            // Stop the smoke and fire, if any exists
            if (environmentParticlesC != null)
            {
                environmentParticlesC.Emit(false);
            }

            if (environemntObjectType == (int)environmentObjectTypeEnum.FuelBarrel)
            {
                
                StartCoroutine(PlayExplosiveSound(0.1f, mapDataScript.incendiarySFX));
                if (!ieoIsProp)
                {
                    // The prop and non-prop burning effects differ only in the second ItemEffect
                    // argument, 3 here against 0 below.
                    ItemEffect itemEffect = new ItemEffect((int)Enums.itemEffectEnums.Burning, 3f, 100, 3, 1, 1);
                    mapDataScript.ApplyItemEffectsToTiles(characterWhoActivated, (int) tileGridPosition.x, (int)tileGridPosition.y, itemEffect, fuelBarrelPerTurnDamage);
                }
                else
                {
                    ItemEffect itemEffect = new ItemEffect((int)Enums.itemEffectEnums.Burning, 0f, 100, 3, 1, 1);
                    mapDataScript.ApplyItemEffectsToTiles(characterWhoActivated, (int)tileGridPosition.x, (int)tileGridPosition.y, itemEffect, fuelBarrelPerTurnDamage);
                }

            }
            else
            {
                // Explode is a coroutine, so its damage lands after DetonateIEO has returned and,
                // when remove is true, after the object has already been unlinked.
                StartCoroutine(Explode(characterWhoActivated, gasCanDamage));
            }

            if (remove)
            {
                // Characters drop their link by objectID first, then the manager removes its entry
                // and recomputes interactableObjectsRemain, and last the tile forgets the object.
                RemoveAllReferencesToThisObject();
                mapDataScript.battleControlScript.ieoManagerScript.RemoveInteractableEnvironmentObject(objectID);
                tileScript.interactableEnvObjectScript = null;
            }

        }
    }

    /// <summary>
    /// Collects occupants within one tile of the centre, turns them to face it and waits 0.3 s. It
    /// then shows the explosion and hides the mesh, and starts the sound with a 0.05 s delay while
    /// waiting the same 0.05 s so damage lands with it. Finally it damages combat-capable victims
    /// and drops the structure's cover to 0.
    /// </summary>
    IEnumerator Explode(CharacterMainScript attackerScriptIn, float damageIn)
    {
        Vector2 centreOfExplosionTile = new Vector2((int)tileGridPosition.x, (int)tileGridPosition.y);

        List<Vector2> explosionTiles = mapDataScript.battleControlScript.GetSurroundingTiles(centreOfExplosionTile, 1, false, true, true, true);
        List<CharacterMainScript> charactersCaughtInBlast = new List<CharacterMainScript>();

        for (int i = 0; i < explosionTiles.Count; i++)
        {
            // Only occupied tiles add a victim, so an empty blast area gives an empty list and the
            // damage loop does nothing.
            if (mapDataScript.tileDataArray[(int)explosionTiles[i].x, (int)explosionTiles[i].y].isOccupied)
            {
                charactersCaughtInBlast.Add(mapDataScript.tileDataArray[(int)explosionTiles[i].x, (int)explosionTiles[i].y].occupantScript);
            }
        }

        Debug.Log("ThrownWeaponScript.Explode. Number of explosion tiles: " + explosionTiles.Count + " characters caught in the blast: " + charactersCaughtInBlast.Count);

        for (int i = 0; i < charactersCaughtInBlast.Count; i++)
        {
            charactersCaughtInBlast[i].characterMovementScript.StartStationaryRotationToTilePosition(centreOfExplosionTile);
        }

        yield return new WaitForSeconds(0.3f);

        mapDataScript.HandleExplosionEffect((int)tileGridPosition.x, (int)tileGridPosition.y);
        thisObject.GetComponent<MeshRenderer>().enabled = false;

        // Play the explosion sfx

        StartCoroutine(PlayExplosiveSound(0.05f, mapDataScript.explosionSFX));
        yield return new WaitForSeconds(0.05f);
        

        for (int i = 0; i < charactersCaughtInBlast.Count; i++)
        {
            // isCombatCapable is checked at damage time, after both waits, not when the victims
            // were collected.
            if (charactersCaughtInBlast[i].isCombatCapable)
            {
                // minimumLethality is read from the attacker's currently selected item at the
                // moment of damage.
                charactersCaughtInBlast[i].HandleExplosiveDamage(damageIn, centreOfExplosionTile, attackerScriptIn, attackerScriptIn.selectedItem.minimumLethality);
            }
                
        }

        // With cover at 0, the structure is passed in a one-item list to
        // FactorForcedWalkableAreasIntoDataLayerExternalMap with true.
        structureScript.coverLevel = 0;
        List<StructureScript> structureScriptList = new List<StructureScript>();
        structureScriptList.Add(structureScript);
        mapDataScript.FactorForcedWalkableAreasIntoDataLayerExternalMap(structureScriptList, true);

    }

    /// <summary>
    /// Returns adjacentPlayers.Count minus adjacentEnemies.Count, with one enemy fewer when the
    /// given ID is among the adjacent enemies. For example, 2 players and 3 enemies give -1, or 0
    /// if the ID matches one of those enemies.
    /// </summary>
    public int GetEnemiesMinusAlliesAdjacentToEnvironmentObject(int currentAdjacentEnemyCharIdIn)
    {
        // currentAdjacentEnemyCharIdIn will be -1 if there are no adjacent enemies

        if (currentAdjacentEnemyCharIdIn == -1)
        {
            
            return adjacentPlayers.Count - adjacentEnemies.Count;
        }
        else
        {
            bool currentEnemyIsAdjacent = false;
            for (int i = 0; i < adjacentEnemies.Count; i++)
            {
                if (adjacentEnemies[i].characterID == currentAdjacentEnemyCharIdIn)
                {
                    currentEnemyIsAdjacent = true;
                    break;
                }
            }

            if (currentEnemyIsAdjacent)
            {
                // Don't count the currentEnemy as an adjacentEnemy to avoid double counting (as they're already counted elsewhere)
                return adjacentPlayers.Count - (adjacentEnemies.Count - 1);
            }
            else
            {
                // Don't change the existing result
                return adjacentPlayers.Count - adjacentEnemies.Count;
            }
        }
        

    }


    public void HandleCharacterEnteringEffectRadius (CharacterMainScript thisCharacterScriptIn)
    {
        // Only the Criminal faction counts as an enemy, and every other faction goes into
        // adjacentPlayers. Nothing checks for duplicates, so each enter must be matched by exactly
        // one leave.
        if (thisCharacterScriptIn.charContainer.faction == (int)Enums.factionEnum.Criminal)
        {
            // Adjacent non-player character
            adjacentEnemies.Add(thisCharacterScriptIn);
        }
        else
        {
            // Player character
            adjacentPlayers.Add(thisCharacterScriptIn);
        }
        thisCharacterScriptIn.AddAdjacentIEOScript(this);
    }

    public void HandleCharacterLeavingEffectRadius(CharacterMainScript thisCharacterScriptIn)
    {
        if (thisCharacterScriptIn.charContainer.faction == (int)Enums.factionEnum.Criminal)
        {
            // Adjacent non-player character
            RemoveEnemyFromAdjacentCharacterList(thisCharacterScriptIn.characterID);
        }
        else
        {
            // Player character
            RemovePlayerFromAdjacentCharacterList(thisCharacterScriptIn.characterID);
        }
        // The character side is cleared by objectID, while the lists here are cleared by
        // characterID.
        thisCharacterScriptIn.RemoveAdjacentIEOScript(objectID);
    }

    public void RemoveEnemyFromAdjacentCharacterList(int enemyToRemoveCharIDIn)
    {
        for (int i = adjacentEnemies.Count - 1; i > -1; i--) // Count backwards to avoid array bounds error when removing an item from the array
        {
            if (adjacentEnemies[i].characterID == enemyToRemoveCharIDIn)
            {
                adjacentEnemies.RemoveAt(i);
                break; // It is assumed that there is only one possible target and two or more shouldn't exist in this list
            }
        }
    }

    public void RemovePlayerFromAdjacentCharacterList(int playerToRemoveCharIdIn)
    {
        for (int i = adjacentPlayers.Count - 1; i > -1; i--) // Count backwards to avoid array bounds error when removing an item from the array
        {
            if (adjacentPlayers[i].characterID == playerToRemoveCharIdIn)
            {
                adjacentPlayers.RemoveAt(i);
                break; // It is assumed that there is only one possible target and two or more shouldn't exist in this list
            }
        }
    }

    public void RemoveAllReferencesToThisObject()
    {
        Debug.Log("InteractableEnvironmentObject.RemoveAllReferencesToThisObject. Method called");
        // Walks each list from the end while removing and tells every character to drop this
        // object by objectID, so both lists end empty.
        for (int i = adjacentPlayers.Count - 1; i > -1; i--)
        {
            adjacentPlayers[i].RemoveAdjacentIEOScript(objectID);
            adjacentPlayers.RemoveAt(i);
        }

        for (int i = adjacentEnemies.Count - 1; i > -1; i--)
        {
            adjacentEnemies[i].RemoveAdjacentIEOScript(objectID);
            adjacentEnemies.RemoveAt(i);
        }
    }

    IEnumerator PlayExplosiveSound(float delayIn, AudioClip clipToPlayIn)
    {
        yield return new WaitForSeconds(delayIn);
        // Volume is read after the delay, so whatever sfxVolume holds at play time is used.
        audioSource.volume = GameOptionsScript.sfxVolume;
        audioSource.PlayOneShot(clipToPlayIn);
    }

}
