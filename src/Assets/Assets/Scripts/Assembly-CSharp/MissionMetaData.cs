/*
 * Bundles a combat area number, an environment type and four lists of mission settings into one
 * object whose fields are all set by its one constructor.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionMetaData
{
    public int environmentType;

    public List<int> supportedMissionTypes;
    public List<int> configMaxPatrolEnemies;
    public List<bool> configReinforcementsAllowed;
    public List<int> configEncounterSize;

    public int combatAreaNumber;

    public MissionMetaData(int combatAreaNumberIn, int environmentTypeIn, List<int> supportedMissionTypesIn, List<int> configMaxPatrolEnemiesIn, List<bool> configReinforcementsAllowedIn, List<int> configEncounterSizeIn)
    {
        combatAreaNumber = combatAreaNumberIn;

        environmentType = environmentTypeIn;

        // The four lists are assigned by reference, not copied, so the caller and this object
        // share them, and a null argument is stored as null.
        supportedMissionTypes = supportedMissionTypesIn;
        configMaxPatrolEnemies = configMaxPatrolEnemiesIn;
        configReinforcementsAllowed = configReinforcementsAllowedIn;
        configEncounterSize = configEncounterSizeIn;
    }
}
