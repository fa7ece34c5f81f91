/*
 * Builds a fixed table of enemy traits and hands out independent copies of them, either chosen at
 * random or by position. SetupEnemyTraits must run first: it fills enemyTraitList, then records
 * the indices of traits allowed for random allocation in randomTraitPositions. ReturnARandomTrait
 * picks one of those indices and passes it to ReturnTraitAtPassedPosition, which copies the trait.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyTrait
{

    public int traitID;
    public int statusEffectNumber;
    public string traitName;
    public bool isRevealed; //If the trait is revealed, the information about it will be displayed to the player in the Enemy Stats page
    public bool isObviousTrait;
    public bool canBeRandomlyAllocated;

    public EnemyTrait (int traitIDIn, int statusEffectNumberIn, string traitNameIn, bool canBeRandomlyAllocatedIn, bool isObviousTraitIn)
    {
        traitID = traitIDIn;
        statusEffectNumber = statusEffectNumberIn;
        traitName = traitNameIn;
        canBeRandomlyAllocated = canBeRandomlyAllocatedIn;
        isObviousTrait = isObviousTraitIn;

        // Every new trait starts hidden from the player.
        isRevealed = false;
    }

    //Copy constructor
    public EnemyTrait (EnemyTrait traitToCopyIn)
    {
        // Copies all six fields, including isRevealed, so a copy keeps its source's revealed
        // state.
        traitID = traitToCopyIn.traitID;
        statusEffectNumber = traitToCopyIn.statusEffectNumber;
        traitName = traitToCopyIn.traitName;
        canBeRandomlyAllocated = traitToCopyIn.canBeRandomlyAllocated;
        isObviousTrait = traitToCopyIn.isObviousTrait;
        isRevealed = traitToCopyIn.isRevealed;
    }
}


public class EnemyTraitDataScript : MonoBehaviour
{
    public List<EnemyTrait> enemyTraitList;
    public List<int> randomTraitPositions;

    public void SetupEnemyTraits()
    {
        InitialiseTraitData();
        // Must follow InitialiseTraitData, because the positions are indices into the list it
        // builds.
        GetPositionsOfRandomlyAllocatedTraits();
    }

    //This function is called both at the start of the map, and whenever a new leader is created (the dev has to manually call this function in enemyTraitDataScript)
    public void InitialiseTraitData()
    {
        enemyTraitList = new List<EnemyTrait>();

        // Each traitID here equals the trait's index in enemyTraitList (0 to 6), so an ID can also
        // serve as a position.
        EnemyTrait meleeResistantTrait = new EnemyTrait(0, 34, "Melee Resistant", true, false);
        enemyTraitList.Add(meleeResistantTrait);

        EnemyTrait firearmResistantTrait = new EnemyTrait(1, 35, "Firearm Resistant", true, false);
        enemyTraitList.Add(firearmResistantTrait);

        EnemyTrait martialArtistTrait = new EnemyTrait(2, 36, "Martial Artist", true, false);
        enemyTraitList.Add(martialArtistTrait);

        EnemyTrait marksmanTrait = new EnemyTrait(3, 37, "Marksman", true, false);
        enemyTraitList.Add(marksmanTrait);

        // These two traits are obvious and are never randomly allocated.
        EnemyTrait fearsomePresenceTrait = new EnemyTrait(4, 38, "Fearsome Presence", false, true);
        enemyTraitList.Add(fearsomePresenceTrait);

        EnemyTrait terrifyingPresenceTrait = new EnemyTrait(5, 39, "Terrifying Presence", false, true);
        enemyTraitList.Add(terrifyingPresenceTrait);

        EnemyTrait infiltratorTrait = new EnemyTrait(6, 43, "Infiltrator", true, false);
        enemyTraitList.Add(infiltratorTrait);

        Debug.Log("EnemyTraitDataScript.InitialiseTraitData. Number of traits added: " + enemyTraitList.Count);
    }

    public void GetPositionsOfRandomlyAllocatedTraits()
    {
        // Appends to the existing list without clearing it. With the table above, indices 0, 1, 2,
        // 3 and 6 are added.
        for (int i = 0; i < enemyTraitList.Count; i++)
        {
            if (enemyTraitList[i].canBeRandomlyAllocated == true)
            {
                randomTraitPositions.Add(i);
            }
        }
    }

    public EnemyTrait ReturnARandomTrait()
    {
        // Range with int arguments excludes the maximum, so with five positions random is 0 to 4,
        // and 4 maps to position 6 (Infiltrator).
        int random = UnityEngine.Random.Range(0, randomTraitPositions.Count);
        int randomTraitPosition = randomTraitPositions[random];

        return ReturnTraitAtPassedPosition(randomTraitPosition);
    }

    public EnemyTrait ReturnTraitAtPassedPosition(int positionIn)
    {
        // Returns a new object, so changing the returned trait does not alter the table entry.
        EnemyTrait enemyTrait = new EnemyTrait(enemyTraitList[positionIn]);
        return enemyTrait;
    }

}
