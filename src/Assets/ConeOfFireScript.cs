/*
 * Runs the shotgun-style cone attack mode for one character. It sizes a cone detector from the
 * selected item's range and spread, tracks the characters and interactable environment objects
 * inside it, and keeps a chance-to-hit label on each. The enter and leave handlers sort each
 * target into either a line-of-sight list or a no-line-of-sight list, both held on the owning
 * CharacterMainScript. RefreshConeOfFireCharacterCTH moves entries between those lists after the
 * character changes tile. Strafe markers on adjacent full-cover tiles let the player step off the
 * origin tile and back, and StrafeMarkerScript calls back into this class to do that.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConeOfFireScript : MonoBehaviour
{
    /// <summary>
    /// Start reads this object's parent to find the owning CharacterMainScript.
    /// </summary>
    public GameObject parentGameObject;
    /// <summary>
    /// The detector is switched on and off together with coneDisplay in every method here that
    /// changes either one.
    /// </summary>
    public GameObject detectorObject;
    public GameObject coneDisplay;

    /// <summary>
    /// Parallel to strafeLocationMarkerScriptList: index i in one list belongs to the same marker
    /// as index i in the other.
    /// </summary>
    public List<GameObject> strafeLocationMarkerGameObjectList = new List<GameObject>();
    public List<StrafeMarkerScript> strafeLocationMarkerScriptList = new List<StrafeMarkerScript>();

    /// <summary>
    /// When false, all four enter and leave handlers return without touching any list or label.
    /// </summary>
    public bool isDetectorActive = true;

    public CharacterMainScript characterMainScript;

    //This is a lookup table as the mathmatical angle of a triangle does not match probably hit area
    public static List<float> triangleBasePer5DegreesPer1Height = new List<float>()
    {
        0f,         //0 degrees, should never happen as there is no triangle in a circle
        .0874f,     //5 degrees,
        .1750f,     //10 degrees
        .264f,      //15 degrees
        .352f,      //20 degrees
        .444f,      //25 degrees
        .536f,      //30 degrees 
        .63f,       //35 degrees
        .728f,      //40 degrees
        .828f,      //45 degrees
        .932f,      //50 degrees
        1.042f,     //55 degrees
        1.154f,     //60 degrees
        1.276f,     //65 degrees
        1.400f,     //70 degrees
        1.534f,     //75 degrees
        1.678f,     //80 degrees
        1.832f,     //85 degrees
        1f          //90 degress, should never happen as there is no triangle in a circle
    };

    void Start()
    {
        // The owning character is looked up one level above parentGameObject, so that parent must
        // carry CharacterMainScript. Every other method reads characterMainScript, so this must
        // have run first.
        characterMainScript = parentGameObject.transform.parent.GetComponent<CharacterMainScript>();
    }

    void Update()
    {
    }

    /// <summary>
    /// Scales this object so the detector covers a triangle of the given length and spread angle.
    /// heightIn becomes the x scale, the triangle base becomes the z scale, and y stays at 1.
    /// </summary>
    public void ConfigureConeOfFire(int heightIn, int degreesIn)
    {
        // Integer division picks the table row at or below the angle, so 30 and 34 both give row
        // 6. degreesIn must be 0 to 94 to stay inside the 19 rows.
        int posOnDegreesList = degreesIn / 5;

        float widthPerHeight = triangleBasePer5DegreesPer1Height[posOnDegreesList];

        // Example: height 10 at 30 degrees gives .536 * 10 = 5.36, so the scale becomes (10, 1,
        // 5.36).
        float triangeWidth = widthPerHeight * heightIn;

        Vector3 detectorScale = new Vector3(heightIn, 1f, triangeWidth);
        transform.localScale = detectorScale;

        Debug.Log("ConeOfFireScript.ConfigureConeOfFire. " +
            "Height: " + heightIn + " degrees: " + degreesIn + " pos on degrees list: " + posOnDegreesList + "width per height: " + widthPerHeight +
            " triangle width: " + triangeWidth + " detector scale: " + detectorScale);
    }

    /// <summary>
    /// Enters cone mode. It flags the character, remembers the current tile as the origin, sizes
    /// the cone from the selected item, spawns strafe markers, and shows the detector and its
    /// graphic.
    /// </summary>
    public void EnableShotgunFiringMode()
    {
        Debug.Log("ConeOfFireScript.EnableShotgunFiringMode. Method called.");

        characterMainScript.isInShotgunFireMode = true;
        // The origin is captured before any strafe move changes currentTile. Strafe returns and
        // DisableShotgunFiringMode both send the character back to this tile.
        characterMainScript.shotgunOriginTile = characterMainScript.currentTile;

        // The item's effective range sets the cone length, and its area of effect is used as the
        // cone angle in degrees.
        int maxEffectiveRange = characterMainScript.selectedItem.maxEffectiveRange;
        int degreesWide = characterMainScript.selectedItem.areaOfEffect;

        ConfigureConeOfFire(maxEffectiveRange, degreesWide);
        InstantiateStrafeLocationMarkers();

        // Only the two objects are switched on here; isDetectorActive is left unchanged. If
        // SetConeOfFireDetectorActiveState set it false earlier, enter and leave events are still
        // ignored.
        detectorObject.SetActive(true);
        coneDisplay.SetActive(true);
    }

    /// <summary>
    /// Leaves cone mode and undoes what EnableShotgunFiringMode and the enter handlers set up. If a
    /// strafe move left the character elsewhere, it is put back on the origin tile.
    /// </summary>
    public void DisableShotgunFiringMode()
    {
        characterMainScript.isInShotgunFireMode = false;

        detectorObject.SetActive(false);
        coneDisplay.SetActive(false);
        ClearAllStrafeLocationMarkers();

        // This must run before the four lists are cleared below, because it finds the labels to
        // hide by walking those lists.
        DisableAdditionaCTH(); //Purely a cosmetic change, but makes number of targets cleaner

        characterMainScript.multiTargetList.Clear();
        characterMainScript.multiAttackTargetEnvironmentObjectList.Clear();

        characterMainScript.noLosMultiTargetList.Clear();
        characterMainScript.noLosMultiAttackTargetEnvironmentObjectList.Clear();

        // isInShotgunOrigin is false only after MoveToShotgunFiringPoint. The character is moved
        // back and the flag reset so the next cone session starts at the origin.
        if(!characterMainScript.isInShotgunOrigin)
        {
            characterMainScript.isInShotgunOrigin = true;
            Vector3 originPhysicalPosition = characterMainScript.shotgunOriginTile.tilePhysicalPosition;
            characterMainScript.gameObject.transform.position = originPhysicalPosition;
            characterMainScript.currentTile = characterMainScript.shotgunOriginTile;
        }
    }

    /// <summary>
    /// Sets the flag, the detector and its graphic together, so the handlers' gate always matches
    /// what is shown.
    /// </summary>
    public void SetConeOfFireDetectorActiveState(bool requestedStateIn)
    {
        isDetectorActive = requestedStateIn;
        detectorObject.SetActive(requestedStateIn);
        coneDisplay.SetActive(requestedStateIn);
    }

    /// <summary>
    /// Called for a character inside the cone. With clear line of sight it shows and stores the
    /// computed chance to hit. Without it, it shows "No LOS" and stores the target with a chance of
    /// -1. No existing entry is checked, so a second call for the same character adds a second
    /// record.
    /// </summary>
    public void HandleEnemyEnteringConeOfFire(CharacterMainScript targetScriptIn)
    {
        if (isDetectorActive)
        {
            // Line of sight is measured from the tile the character stands on now, which may be a
            // strafe tile rather than the origin.
            bool hasLOS = characterMainScript.battleControlScript.CheckIfClearLOS(characterMainScript.currentTile.tileGridPosition, targetScriptIn);

            if (hasLOS)
            {
                int chanceToHit = characterMainScript.battleControlScript.GetRangedChanceToHit(characterMainScript, characterMainScript.currentTile.tileGridPosition, targetScriptIn, 0, characterMainScript.selectedEquippedItemUseMode, 1f, true, false);

                //Resistant perk
                if (characterMainScript.charContainer.charPerkList[32] && targetScriptIn.charContainer.faction == characterMainScript.charContainer.faction)
                {
                    // With the perk at slot 32 and a same-faction target, the value becomes 0. The
                    // label and list entry are still created and simply show 0.
                    chanceToHit = 0;
                }

                // HandleEnemyLeavingConeOfFire hides this label again when the target exits.
                targetScriptIn.additionalTargetCTHDisplay.SetCTHText(chanceToHit);
                MultiAttackTarget newTarget = new MultiAttackTarget(targetScriptIn, chanceToHit);
                characterMainScript.multiTargetList.Add(newTarget);
            }
            else
            {
                targetScriptIn.additionalTargetCTHDisplay.SetStringText("No LOS");
                MultiAttackTarget newTarget = new MultiAttackTarget(targetScriptIn, -1);
                characterMainScript.noLosMultiTargetList.Add(newTarget);
            }
        }
    }

    /// <summary>
    /// Hides the exiting character's label, then removes the first entry with its characterID from
    /// each of the two character lists. If the character is in neither list, only the label
    /// changes.
    /// </summary>
    public void HandleEnemyLeavingConeOfFire(CharacterMainScript exitingCharacterIn)
    {
        if (isDetectorActive)
        {
            exitingCharacterIn.additionalTargetCTHDisplay.SetActiveState(false);

            // The break stops after one removal per list, so a second entry with the same ID would
            // stay.
            for (int i = 0; i < characterMainScript.multiTargetList.Count; i++)
            {
                if (characterMainScript.multiTargetList[i].characterID == exitingCharacterIn.characterID)
                {
                    characterMainScript.multiTargetList.RemoveAt(i);
                    break;
                }
            }

            for (int i = 0; i < characterMainScript.noLosMultiTargetList.Count; i++)
            {
                if (characterMainScript.noLosMultiTargetList[i].characterID == exitingCharacterIn.characterID)
                {
                    characterMainScript.noLosMultiTargetList.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same sorting as for characters, applied to interactable environment objects. Objects already
    /// set to detonate at turn end are skipped and get no label or entry. A blocked object is
    /// stored with chance 0 rather than -1.
    /// </summary>
    public void HandleInteractableObjectEnteringConeOfFire(InteractableEnvironmentObject ieoScriptIn)
    {
        if (isDetectorActive && !ieoScriptIn.willDetonateAtTurnEnd)
        {
            // For objects, line of sight is a tile-to-tile test from the character's current tile
            // to the object's tile.
            bool hasLOS = characterMainScript.battleControlScript.CheckIfClearLOSBetweenTiles(characterMainScript.currentTile.tileGridPosition, ieoScriptIn.tileGridPosition);

            if (hasLOS)
            {
                int chanceToHit = characterMainScript.battleControlScript.GetRangedChanceToHitInteractableObject(ieoScriptIn, characterMainScript, 0, characterMainScript.selectedEquippedItemUseMode);

                if(!ieoScriptIn.willDetonateAtTurnEnd)
                {
                    ieoScriptIn.additionalTargetCTHDisplay.SetCTHText(chanceToHit);
                }

                // The object ID is passed in separately, and it is the value the leave handler
                // matches on.
                MultiAttackTargetEnvironmentObject newTarget = new MultiAttackTargetEnvironmentObject(ieoScriptIn, ieoScriptIn.objectID, chanceToHit);
                characterMainScript.multiAttackTargetEnvironmentObjectList.Add(newTarget);

                Debug.Log("ConeOfFireScript.HandleInteractableObjectLeavingConeOfFire. Adding object ID: " + ieoScriptIn.objectID + " to LOS list");
            }
            else
            {
                ieoScriptIn.additionalTargetCTHDisplay.SetStringText("No LOS");

                MultiAttackTargetEnvironmentObject newTarget = new MultiAttackTargetEnvironmentObject(ieoScriptIn, ieoScriptIn.objectID, 0);
                characterMainScript.noLosMultiAttackTargetEnvironmentObjectList.Add(newTarget);

                Debug.Log("ConeOfFireScript.HandleInteractableObjectLeavingConeOfFire. Adding object ID: " + ieoScriptIn.objectID + " to no LOS list");
            }
        }
    }

    /// <summary>
    /// Mirror of the enter handler. It hides the label and removes the first entry with a matching
    /// objectId from the LOS list, then from the no-LOS list.
    /// </summary>
    public void HandleInteractableObjectLeavingConeOfFire(InteractableEnvironmentObject exitingIeoScriptIn)
    {
        if (isDetectorActive)
        {
            exitingIeoScriptIn.additionalTargetCTHDisplay.SetActiveState(false);

            Debug.Log("ConeOfFireScript.HandleInteractableObjectLeavingConeOfFire. Exiting object id is: " + exitingIeoScriptIn.objectID);

            for (int i = 0; i < characterMainScript.multiAttackTargetEnvironmentObjectList.Count; i++)
            {
                if (characterMainScript.multiAttackTargetEnvironmentObjectList[i].objectId == exitingIeoScriptIn.objectID)
                {
                    characterMainScript.multiAttackTargetEnvironmentObjectList.RemoveAt(i);
                    Debug.Log("ConeOfFireScript.HandleInteractableObjectLeavingConeOfFire. Removing object ID: " + exitingIeoScriptIn.objectID);
                    break;
                }
            }

            //No LOS List
            for (int i = 0; i < characterMainScript.noLosMultiAttackTargetEnvironmentObjectList.Count; i++)
            {
                if (characterMainScript.noLosMultiAttackTargetEnvironmentObjectList[i].objectId == exitingIeoScriptIn.objectID)
                {
                    characterMainScript.noLosMultiAttackTargetEnvironmentObjectList.RemoveAt(i);
                    Debug.Log("ConeOfFireScript.HandleInteractableObjectLeavingConeOfFire. Removing object ID: " + exitingIeoScriptIn.objectID);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Hides the chance-to-hit label of every entry in all four target lists but leaves the lists
    /// themselves unchanged.
    /// </summary>
    public void DisableAdditionaCTH()
    {
        //For every enemy who was thought to have LOS
        for (int i = characterMainScript.multiTargetList.Count - 1; i > -1; i--)
        {
            // Walking backwards here changes nothing, because no entry is removed in these loops.
            characterMainScript.multiTargetList[i].targetCharacterScript.additionalTargetCTHDisplay.SetActiveState(false);
        }

        //For every enemy who was though to not have LOS
        for (int i = characterMainScript.noLosMultiTargetList.Count - 1; i > -1; i--)
        {
            characterMainScript.noLosMultiTargetList[i].targetCharacterScript.additionalTargetCTHDisplay.SetActiveState(false);
        }

        //Los ieos
        for (int i = characterMainScript.multiAttackTargetEnvironmentObjectList.Count - 1; i > -1; i--)
        {
            characterMainScript.multiAttackTargetEnvironmentObjectList[i].ieoScript.additionalTargetCTHDisplay.SetActiveState(false);
        }

        //No LOS ieos
        for (int i = characterMainScript.noLosMultiAttackTargetEnvironmentObjectList.Count - 1; i > -1; i--)
        {
            characterMainScript.noLosMultiAttackTargetEnvironmentObjectList[i].ieoScript.additionalTargetCTHDisplay.SetActiveState(false);
        }
    }

    /// <summary>
    /// Re-checks every tracked target from the character's current tile, used after a strafe move.
    /// Each list is walked from the end so RemoveAt never shifts an entry the loop has yet to
    /// visit. Targets that lost sight move to the matching no-LOS list, and targets that gained it
    /// move back. Labels are updated either way.
    /// </summary>
    public void RefreshConeOfFireCharacterCTH()
    {
        Debug.Log("ConeOfFire.RefreshConeOfFire. Method called. Number of targets: " + characterMainScript.multiTargetList.Count);

        //Refresh characters
        for (int i = characterMainScript.multiTargetList.Count - 1; i > -1; i--)
        {
            bool hasLOS = characterMainScript.battleControlScript.CheckIfClearLOS(characterMainScript.currentTile.tileGridPosition, characterMainScript.multiTargetList[i].targetCharacterScript);
            if (hasLOS)
            {
                int chanceToHit = characterMainScript.battleControlScript.GetRangedChanceToHit(characterMainScript, characterMainScript.currentTile.tileGridPosition, characterMainScript.multiTargetList[i].targetCharacterScript, 0, characterMainScript.selectedEquippedItemUseMode, 1f, true, false);
                // Only the label gets the new figure; the chanceToHit stored on the
                // MultiAttackTarget keeps the value it was created with.
                characterMainScript.multiTargetList[i].targetCharacterScript.additionalTargetCTHDisplay.SetCTHText(chanceToHit);
            }
            else
            {
                characterMainScript.multiTargetList[i].targetCharacterScript.additionalTargetCTHDisplay.SetStringText("No LOS");
                // Appended to the end of the no-LOS list, so the next loop visits this entry again
                // and re-tests it from the same tile.
                characterMainScript.noLosMultiTargetList.Add(characterMainScript.multiTargetList[i]);
                characterMainScript.multiTargetList.RemoveAt(i);
            }
        }

        //Detect any new LOS
        for (int i = characterMainScript.noLosMultiTargetList.Count - 1; i > -1; i--)
        {
            // Example: with two LOS targets, one now blocked, that one is moved here and tested
            // again in this loop along with the targets that were already blocked.
            bool hasLOS = characterMainScript.battleControlScript.CheckIfClearLOS(characterMainScript.currentTile.tileGridPosition, characterMainScript.noLosMultiTargetList[i].targetCharacterScript);
            if(hasLOS)
            {
                int chanceToHit = characterMainScript.battleControlScript.GetRangedChanceToHit(characterMainScript, characterMainScript.currentTile.tileGridPosition, characterMainScript.noLosMultiTargetList[i].targetCharacterScript, 0, characterMainScript.selectedEquippedItemUseMode, 1f, true, false);
                characterMainScript.noLosMultiTargetList[i].targetCharacterScript.additionalTargetCTHDisplay.SetCTHText(chanceToHit);

                // A promoted entry keeps its stored chanceToHit, which is -1 for characters first
                // recorded without line of sight. Only the label shows the new value.
                characterMainScript.multiTargetList.Add(characterMainScript.noLosMultiTargetList[i]);
                characterMainScript.noLosMultiTargetList.RemoveAt(i);
            }
            else
            {
                characterMainScript.noLosMultiTargetList[i].targetCharacterScript.additionalTargetCTHDisplay.SetStringText("No LOS");
            }
        }

        //Refresh ieos
        for (int i = characterMainScript.multiAttackTargetEnvironmentObjectList.Count - 1; i > -1; i--)
        {
            // Interactable objects follow the same two-pass pattern as characters. The detonation
            // check from the enter handler is not applied here.
            MultiAttackTargetEnvironmentObject ieoHolder = characterMainScript.multiAttackTargetEnvironmentObjectList[i];

            bool hasLOS = characterMainScript.battleControlScript.CheckIfClearLOSBetweenTiles(characterMainScript.currentTile.tileGridPosition, ieoHolder.ieoScript.tileGridPosition);
            if (hasLOS)
            {
                int chanceToHit = characterMainScript.battleControlScript.GetRangedChanceToHitInteractableObject(ieoHolder.ieoScript, characterMainScript, 0, characterMainScript.selectedEquippedItemUseMode);
                ieoHolder.ieoScript.additionalTargetCTHDisplay.SetCTHText(chanceToHit);
            }
            else
            {
                ieoHolder.ieoScript.additionalTargetCTHDisplay.SetStringText("No LOS");

                // Appended to the end of the no-LOS list, so the following loop re-tests this
                // object too.
                characterMainScript.noLosMultiAttackTargetEnvironmentObjectList.Add(ieoHolder);
                characterMainScript.multiAttackTargetEnvironmentObjectList.RemoveAt(i);
            }
        }

        //Refresh IOEs that used to have no LOS 
        for (int i = characterMainScript.noLosMultiAttackTargetEnvironmentObjectList.Count - 1; i > -1; i--)
        {
            MultiAttackTargetEnvironmentObject ieoHolder = characterMainScript.noLosMultiAttackTargetEnvironmentObjectList[i];

            bool hasLOS = characterMainScript.battleControlScript.CheckIfClearLOSBetweenTiles(characterMainScript.currentTile.tileGridPosition, ieoHolder.ieoScript.tileGridPosition);
            if (hasLOS)
            {
                int chanceToHit = characterMainScript.battleControlScript.GetRangedChanceToHitInteractableObject(ieoHolder.ieoScript, characterMainScript, 0, characterMainScript.selectedEquippedItemUseMode);
                ieoHolder.ieoScript.additionalTargetCTHDisplay.SetCTHText(chanceToHit);

                // Objects promoted here join the end of the LOS list and are not tested again in
                // this call.
                characterMainScript.multiAttackTargetEnvironmentObjectList.Add(ieoHolder);
                characterMainScript.noLosMultiAttackTargetEnvironmentObjectList.RemoveAt(i);
            }
            else
            {
                ieoHolder.ieoScript.additionalTargetCTHDisplay.SetStringText("No LOS");
            }
        }
    }

    /// <summary>
    /// Spawns one marker per tile in the character's fullCoverAdjacentMovementTiles, passing each
    /// tile's index so a later click can report which position was chosen. An empty list spawns no
    /// markers.
    /// </summary>
    public void InstantiateStrafeLocationMarkers()
    {
        Debug.Log("InstantiateStrafeLocationMarkers. Method called. Number of strafe markers to instantiate: " + characterMainScript.fullCoverAdjacentMovementTiles.Count);

        for (int i = 0; i < characterMainScript.fullCoverAdjacentMovementTiles.Count; i++)
        {
            InstantiateStrafeLocationMarker(characterMainScript.fullCoverAdjacentMovementTiles[i], i);
        }
    }

    /// <summary>
    /// Creates one marker prefab instance on the given tile and links it back to this script.
    /// fullCoverMovePositionIn is the index into fullCoverAdjacentMovementTiles, or -1 for the
    /// marker placed on the origin tile.
    /// </summary>
    public void InstantiateStrafeLocationMarker(TileScript thisTileScriptIn, int fullCoverMovePositionIn)
    {
        Vector3 markerSpawnPoint = thisTileScriptIn.tilePhysicalPosition;
        // Sets the marker to a fixed height of y = 1, whatever the tile's own height.
        markerSpawnPoint.y = 1;

        GameObject newStrafeMarkerGameObject = Instantiate(characterMainScript.battleControlScript.strafeLocationMarker, markerSpawnPoint, Quaternion.identity) as GameObject;

        StrafeMarkerScript newStrafeScript = newStrafeMarkerGameObject.GetComponent<StrafeMarkerScript>();
        newStrafeScript.coneOfFireScript = this;
        newStrafeScript.thisStrafeMarkerTileScript = thisTileScriptIn;
        // StrafeMarkerScript copies this index into the character's selectedFullCoverMovePosition
        // when clicked from the origin.
        newStrafeScript.selectedAdjacentFullCoverPosition = fullCoverMovePositionIn;

        // Both lists grow together so their indices stay paired; the destroy and clear methods
        // depend on that pairing.
        strafeLocationMarkerScriptList.Add(newStrafeScript);
        strafeLocationMarkerGameObjectList.Add(newStrafeMarkerGameObject);
    }

    /// <summary>
    /// Finds the marker by reference in the script list and removes the game object at the same
    /// index from the other list. An unknown script leaves both lists unchanged.
    /// </summary>
    public void DestoryStrafeLocationMarker(StrafeMarkerScript scriptToDestroyIn)
    {
        for (int i = 0; i < strafeLocationMarkerScriptList.Count; i++)
        {
            if (scriptToDestroyIn == strafeLocationMarkerScriptList[i])
            {
                Debug.Log("ConeOfFireScript.DestroyStrafeLocationMarker. Found script. Removing and destroying game object");

                strafeLocationMarkerScriptList.RemoveAt(i);
                // The object is read by index before that index is removed from the game-object
                // list.
                Destroy(strafeLocationMarkerGameObjectList[i]);
                strafeLocationMarkerGameObjectList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Destroys every marker object and empties both lists. Unity's Destroy takes effect after the
    /// current frame's updates, so a StrafeMarkerScript calling this keeps running to the end of
    /// its method.
    /// </summary>
    public void ClearAllStrafeLocationMarkers()
    {
        // The loop counts the script list but indexes the game-object list, so it relies on the
        // two lists having equal length.
        for (int i = strafeLocationMarkerScriptList.Count - 1; i > -1; i--)
        {
            Destroy(strafeLocationMarkerGameObjectList[i]);
        }

        strafeLocationMarkerGameObjectList.Clear();
        strafeLocationMarkerScriptList.Clear();
    }
}
