using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Builds and holds the enemy racket table: one inner list per racket type, holding one Racket per
/// level. InitialiseRacketData must run before CopyAndReturnRacket or ReturnRacket, because
/// enemyRackets stays null until then.
/// </summary>
public class RacketDataScript : MonoBehaviour
{
    //List of generated racket strings. Static so they can always be referenced from other scripts
    //*** THIS LIST MUST ALIGN WITH THE RACKET ENUMS ON THE CONTROLLER & HERE IN THE RACKET DATA SCRIPT. ***
    public static List<string> racketStrings = new List<string>()
    {
        "Mafia Villa",          //0
        "Churcher HQ",          //1
        "Survivalist Bunker",   //2
        "Elysium Lab",          //3
        "Black Market",         //4
        "Training Facility",    //5
        "Chop Shop",            //6
        "Night Club"            //7
    };

    //List of generated racket split strings - the racket names split over separate lines for display.
    public static List<string> racketSplitStrings = new List<string>()
    {
        "Mafia\n\nVilla",           //0
        "Church\n\nHQ",             //1
        "Survivalist\n\nBunker",    //2
        "Elysium\n\nLab",           //3
        "Black\n\nMarket",          //4
        "Training\n\nFacility",     //5
        "Chop\n\nShop",             //6
        "Mafia\n\nNightclub"        //7
    };

    public GameDataScript gameDataScript;                                                       //Reference to the game data script

    /// <summary>
    /// The outer index of enemyRackets matches these values only because InitialiseRacketData adds
    /// the lists in this same order (Mafia, Church, Survivalist, Elysium Lab, Black Market,
    /// Training Facility, Chop Shop, Night Club). Reordering either side breaks lookups made with
    /// these values.
    /// </summary>
    public enum RacketEnums {MafiaHQ, ChurchHQ, SurvivalistHQ, ElysiumLab, BlackMarket, TrainingFacility, ChopShop, NightClub}           //Enum list of rackets to match with the racket names above

    /// <summary>
    /// Cast to int and passed as the last argument of the specialist bonuses. LandMineExpertise (0)
    /// goes to the level 1 specialist and MarksmanshipExpert (1) goes to the level 2 specialist.
    /// </summary>
    public enum Character {LandMineExpertise, MarksmanshipExpert}                                //Specialist fields named by the character specialist bonuses below (their bonusID)

    //The current number of the racket being processed.
    public static int currentRacketID;

    //Main list of enemy rackets
    public List<List<Racket>> enemyRackets;

    /// <summary>
    /// Every level of all three HQ rackets uses this value, so changing it before
    /// InitialiseRacketData runs moves all fifteen HQ levels together.
    /// </summary>
    public int mainRacketDangerLevel = 5;                       //The main rackets (heavily defended bases / locations) have this default danger level
    /// <summary>
    /// Level 1 of each secondary racket uses this value and level 2 uses the next one, so secondary
    /// danger goes from 3 to 4 with level.
    /// </summary>
    private int secondaryRacketLevel1DangerLevel = 3;           //The level 1 secondary rackets have this default danger level
    private int secondaryRacketLevel2DangerLevel = 4;           //The level 2 secondary rackets have this default danger level

    /// <summary>
    /// These ints are read by value when each Racket is built. Changing a field later doesn't reach
    /// the rackets already stored in enemyRackets until InitialiseRacketData runs again.
    /// </summary>
    public int survivalistBaseDetectionValue = 70;              //The main base of the Survivalists will be quite obscure, but leave traffic in the area.
    public int mafiaBaseDetectionValue = 80;                    //The main base of the Mafia will be largely public knowledge and have lots of goons around.
    public int churcherBaseDetectionValue = 70;                 //The main base of the Church will be quite obscure, but leave traffic in the area. Similar to the Survivalists.

    /// <summary>
    /// Both Elysium Lab levels read this value.
    /// </summary>
    public int churcherSecondaryRacketDetectionValue = 60;      //The Elysium Lab will leave traffic and lights on in the area at all times, high chance of discovery
    /// <summary>
    /// Both Black Market levels read this value.
    /// </summary>
    public int survivalistSecondaryRacketDetectionValue = 70;   //The Black Market must draw in punters and sellers at all times, and has top secret items, so very high chance of discovery.
    /// <summary>
    /// Both Training Facility levels read this value.
    /// </summary>
    public int survivalistTrainingFacilityDetectionValue = 60;  //The Training Facility will have random people around all the time, trying to train, so it has a very high chance of discovery.
    /// <summary>
    /// Both Chop Shop levels read this value.
    /// </summary>
    public int churcherChopShopDetectionValue = 55;             //The Chop Shop will have parts and people going to it all the time, but not everyone there is a Mafia member, so has a lower detection chance.
    /// <summary>
    /// Both Night Club levels read this value.
    /// </summary>
    public int mafiaNumbersRacketDetectionValue = 70;           //The Nightclub will have people going in and out all the time, so a high chance of discovery.

    //RACKET BONUSES

    //RACKET BONUS 4: CHARACTER SPECIALIST
    public RacketBonus l1CharSpecialistBonus;                                                       //A level 1 character specialist in a random field, in a random racket. 
    public RacketBonus l2CharSpecialistBonus;                                                       //A level 2 character specialist in a random field, in a random racket.

    //RACKET BONUS 5: DAMAGE BONUS
    public RacketBonus damageBonus;                                                                 //+10% base damage to all characters in a racket.

    //RACKET BONUS 8: ARMOUR BONUS
    public RacketBonus armourBonus;                                                                 //Every character in this racket already has armour fitted, ready to wear.

    //RACKET BONUS 3: EQUIPMENT LEVEL BONUS
    public RacketBonus equipmentLevelLocalBonus;                                                    //This one may prove a bit contrary, but the idea is that the Black Market needs to draw enemies often, and offer good shit.
    public RacketBonus equipmentLevelGlobalBonus;                                                   //Elsewhere, this one may not be required.

    //RACKET BONUS 6: MEDKIT BONUS
    public RacketBonus medkitBonus;                                                                 //Every character in this racket has a standard medkit.

    //RACKET BONUS 7: LEVEL BONUS
    public RacketBonus levelBonus;                                                                  //This may not need to be here since we have level bonuses in the racket data files.

    //RACKET BONUS 9: DOUBLE REINFORCEMENTS
    public RacketBonus spawn2xReinforcements;                                                       //Churcher rackets spawn double reinforcements by default.

    //RACKET BONUS 12: JACKED UP CHANCE ON STANDARD CLOTHES
    public RacketBonus globalJackedUpChance;                                                        //Global bonus that makes the standard clothes jacked up 40% more often in rackets.

    //RACKET BONUS 1: GUARANTEED CHURCHER FANATIC
    public RacketBonus guaranteedChurcherFanatic;                                                   //To be used in the main churcher base. Always a fanatic.

    //RACKET BONUS 2: HOTLOADED AMMO CHANCE
    public RacketBonus hotloadedAmmoChance;                                                         //The Black Market starts this at 20%, level 2, and it increases with double jackpots.

    //RACKET BONUS 10: IMPROVED MELEE WEAPON CHANCE
    public RacketBonus meleeWeaponUpgradeChance;                                                    //The chop shop has a cool 30% chance to affect melee weapons

    //RACKET BONUS 11: IMPROVED ARMOUR CHANCE
    public RacketBonus armourUpgradeChance;                                                         //The chop shop has a cool 30% chance to affect armour

    //RACKET BONUS 13: GLOBAL: HOORAH: TRAINING FACILITY
    public RacketBonus hoorahGlobalBonus;                                                           //If a character takes this bonus in any racket, all Mountain Troops get the bonus from the training facility.

    //RACKET BONUS 14: GLOBAL: THE OLD COUNTRY: NUMBERS RACKET
    public RacketBonus theOldCountryGlobalBonus;                                                    //If a character takes this bonus in any racket, all Mobsters get the bonus from the night club.

    //Global melee weapon bonus
    public RacketBonus meleeWeaponGlobalBonus;

    //CONSTRUCTOR
    static RacketDataScript()
    {
        
    }

    //Copies a racket and returns the copy - this copy is then what should be used in an enemy check, since the game tracks health of individual characters
    public Racket CopyAndReturnRacket(int racketNumberIn, int racketLevelIn)
    {
        // Levels are 1-based, so level 1 reads index 0. HQ rackets accept levels 1 to 5 and
        // secondary rackets accept 1 to 2; any other level throws ArgumentOutOfRangeException. The
        // result is a new Racket, so reassigning its fields leaves the stored entry as it was.
        Racket tempRacket = new Racket(enemyRackets[racketNumberIn][racketLevelIn - 1]);
        return tempRacket;
    }

    //Returns a racket for reading it's data only. Do not use this for enemy checks, otherwise health, AP, character character, etc, will not be able to be set and then you can't remove them at the end of a battle.
    public Racket ReturnRacket(int racketNumberIn, int racketLevelIn)
    {
        // Uses the same 1-based level rule as CopyAndReturnRacket. This returns the stored
        // instance itself, so any change made through it persists for every later caller and every
        // later copy.
        return enemyRackets[racketNumberIn][racketLevelIn - 1];
    }

    //Public method for initialising the racket data
    public void InitialiseRacketData()
    {
        //For debugging
        Debug.Log("RacketDataScript.InitialistRacketData. Method called.");

        //Initialise common bonus data
        InitialiseCommonData();

        //Instantiate the Enemy Rackets list
        enemyRackets = new List<List<Racket>>();

        //MAIN MAFIA RACKET
        InitialiseMafiaMainBaseData();

        //CHURCHER HQ RACKET
        InitialiseChurcherMainBaseData();

        //SURVIVALIST HQ RACKET
        InitialiseSurvivalistMainBaseData();

        //SECONDARY CHURCH RACKET: ELYSIUM LAB
        InitialiseElysiumLabRacketData();

        //SECONDARY SURVIVALIST RACKET: BLACK MARKET
        InitialiseBlackMarketRacketData();

        //SECONDARY SURVIVALIST RACKET: TRAINING FACILITY
        InitialiseTrainingFacilityData();

        //SECONDARY CHURCH RACKET: CHOP SHOP
        InitialiseChopShopData();

        //SECONDARY MAFIA RACKET: NUMBERS RACKET
        InitialiseNumbersRacketData();

        //For debugging
        Debug.Log("RacketDataScript.InitialiseRacketData. Method complete. Number of rackets: " + enemyRackets.Count);
    }

    //Method to initialise the common bonus details
    public void InitialiseCommonData()
    {
        //L1 CHAR SPECIALIST: Good for Churcher HQ, Survivalist HQ, Black Market, Training Facility
        l1CharSpecialistBonus = new RacketBonus((int)RacketBonus.racketBonuses.LevelToSpecialisationBonus, true, 100, (int)Character.LandMineExpertise);
        //L2 CHAR SPECIALIST: Good for Survivalist HQ, Elysium Lab
        l2CharSpecialistBonus = new RacketBonus((int)RacketBonus.racketBonuses.LevelToSpecialisationBonus, true, 100, (int)Character.MarksmanshipExpert);
        //DAMAGE: Good for Churcher HQ, Survivalist HQ, Elysium Lab
        damageBonus = new RacketBonus((int)RacketBonus.racketBonuses.DamageBonus, true, 100, 1.1f);
        //ARMOUR: Good for Survivalist HQ, Elysium Lab, Chop Shop
        armourBonus = new RacketBonus((int)RacketBonus.racketBonuses.ArmourBonus, true, 100);
        //EQUIPMENT LEVEL (GLOBAL): Good for Black Market
        equipmentLevelGlobalBonus = new RacketBonus((int)RacketBonus.racketBonuses.EquipmentLevelBonus, true, 100);
        //MEDKIT: Good for Mafia HQ, Churcher HQ, Survivalist HQ, Elysium Lab
        medkitBonus = new RacketBonus((int)RacketBonus.racketBonuses.Medkit, true, 100);
        //LEVEL: N/A for now
        levelBonus = new RacketBonus((int)RacketBonus.racketBonuses.LevelUp, true, 100);
        //2X REINFORCEMENTS: Make this the default for Churcher HQ
        spawn2xReinforcements = new RacketBonus((int)RacketBonus.racketBonuses.Spawn2xReinforcements, true, 100);
        //JACKED UP CHANCE (GLBOAL): Good for Elysium Lab
        globalJackedUpChance = new RacketBonus((int)RacketBonus.racketBonuses.JackedUpChance, true, 40, 25);
        //GUARANTEED CHURCHER FANATIC: Default for Churcher HQ
        guaranteedChurcherFanatic = new RacketBonus((int)RacketBonus.racketBonuses.GuaranteedSpecialist, false, 100, 2);
        //HOTLOADED AMMO CHANCE: Default for Black Market
        hotloadedAmmoChance = new RacketBonus((int)RacketBonus.racketBonuses.HotloadedAmmo, true, 20);
        //HOORAH (GLOBAL): Default for Training Facility
        hoorahGlobalBonus = new RacketBonus((int)RacketBonus.racketBonuses.HoohChance, false, 20, 26);
        //THE OLD COUNTRY (GLOBAL): Default for Numbers Racket
        theOldCountryGlobalBonus = new RacketBonus((int)RacketBonus.racketBonuses.TheOldCountryChance, false, 20, 27);
        //ARMOUR UPGRADE CHANCE: 30% for Chop Shop
        armourUpgradeChance = new RacketBonus((int)RacketBonus.racketBonuses.ArmourBonusChance, true, 30);
        //MELEE WEAPON UPGRADE CHANCE: 30% for Chop Shop
        meleeWeaponUpgradeChance = new RacketBonus((int)RacketBonus.racketBonuses.MeleeBonusChance, true, 30);
    }

    //Method to initialise the Survivalist Main Base data
    public void InitialiseSurvivalistMainBaseData()
    {
        //First create valuesLists for the racket values that vary by level
        List<int> xpList = new List<int>()
        {
            2250,
            2500,
            2750,
            3000,
            3250
        };

        // Level n reads xpList[n - 1] and wagesList[n - 1]. For example, level 3 gets 2750 XP and
        // 8000 wages. Both lists need five entries to cover the five levels built below. Wages
        // rise 2000 per level and are the same for all three HQs.
        List<int> wagesList = new List<int>()
        {
            4000,
            6000,
            8000,
            10000,
            12000
        };

        //Racket data list
        List<Racket> tempRacketList = new List<Racket>();

        //SURVIVALIST HQ LEVEL 1
        Racket survivalistHQ1 = new Racket(2, 1, .5f, .5f, true, xpList[0], wagesList[0], new List<RacketBonus>(), mainRacketDangerLevel, 0, 0, 0, 0, survivalistBaseDetectionValue);

        // The order of the Add calls sets the level. The first racket added is level 1 at index 0,
        // which a racketLevelIn of 1 reaches, so additions must stay in ascending level order.
        tempRacketList.Add(survivalistHQ1);

        //SURVIVALIST HQ LEVEL 2
        List<RacketBonus> racketBonusListSurvivalist_L2 = new List<RacketBonus>();
        // Each level builds its own fresh list, so later levels can add bonuses without changing
        // earlier ones. Level 2 gets only the level 1 specialist.
        racketBonusListSurvivalist_L2.Add(l1CharSpecialistBonus);
            
        // The literal 2 equals RacketEnums.SurvivalistHQ. This list is also the third one added,
        // so the ID agrees with its index in enemyRackets.
        Racket survivalistHQ2 = new Racket(2, 2, .5f, .5f, true, xpList[1], wagesList[1], racketBonusListSurvivalist_L2, mainRacketDangerLevel, 0, 0, 0, 0, survivalistBaseDetectionValue);

        tempRacketList.Add(survivalistHQ2);

        //SURVIVALIST HQ LEVEL 3
        List<RacketBonus> racketBonusListSurvivalist_L3 = new List<RacketBonus>();
        racketBonusListSurvivalist_L3.Add(l1CharSpecialistBonus);
        racketBonusListSurvivalist_L3.Add(armourBonus);

        Racket survivalistHQ3 = new Racket(2, 3, .5f, .5f, true, xpList[2], wagesList[2], racketBonusListSurvivalist_L3, mainRacketDangerLevel, 0, 0, 0, 0, survivalistBaseDetectionValue);

        tempRacketList.Add(survivalistHQ3);

        //SURVIVALIST HQ LEVEL 4
        List<RacketBonus> racketBonusListSurvivalist_L4 = new List<RacketBonus>();
        // From level 4 the level 2 specialist takes the place of the level 1 specialist rather
        // than joining it.
        racketBonusListSurvivalist_L4.Add(l2CharSpecialistBonus);
        racketBonusListSurvivalist_L4.Add(armourBonus);
        racketBonusListSurvivalist_L4.Add(damageBonus);

        Racket survivalistHQ4 = new Racket(2, 4, .5f, .5f, true, xpList[3], wagesList[3], racketBonusListSurvivalist_L4, mainRacketDangerLevel, 0, 0, 0, 0, survivalistBaseDetectionValue);

        tempRacketList.Add(survivalistHQ4);

        //SURVIVALIST HQ LEVEL 5
        List<RacketBonus> racketBonusListSurvivalist_L5 = new List<RacketBonus>();
        racketBonusListSurvivalist_L5.Add(l2CharSpecialistBonus);
        racketBonusListSurvivalist_L5.Add(armourBonus);
        racketBonusListSurvivalist_L5.Add(medkitBonus);
        racketBonusListSurvivalist_L5.Add(damageBonus);

        // Level 5 carries four bonuses: specialist, armour, medkit and damage.
        Racket survivalistHQ5 = new Racket(2, 5, .5f, .5f, true, xpList[4], wagesList[4], racketBonusListSurvivalist_L5, mainRacketDangerLevel, 0, 0, 0, 0, survivalistBaseDetectionValue);

        tempRacketList.Add(survivalistHQ5);

        //Add list of rackets to enemyRackets main list for storage in the game
        enemyRackets.Add(tempRacketList);
    }

    //Method to initialise the Mafia Main Base data
    public void InitialiseMafiaMainBaseData()
    {
        //Lists forracket values that vary by level
        List<int> xpList = new List<int>()
        {
            2100,
            2350,
            2600,
            2850,
            3100
        };

        // Level n reads index n - 1, so level 5 gets 3100 XP and 12000 wages. At every level,
        // Mafia XP sits 100 above the Churcher HQ and 150 below the Survivalist HQ.
        List<int> wagesList = new List<int>()
        {
          4000,
          6000,
          8000,
          10000,
          12000
        };

        //Racket data list
        List<Racket> tempRacketList = new List<Racket>();

        //MAFIA HQ LEVEL 1
        Racket mafiaHQ1 = new Racket((int)RacketEnums.MafiaHQ, 1, .5f, .5f, true, xpList[0], wagesList[0], new List<RacketBonus>(), mainRacketDangerLevel, 0, 0, 0, 0, mafiaBaseDetectionValue);

        tempRacketList.Add(mafiaHQ1);

        //MAFIA HQ LEVEL 2
        List<RacketBonus> racketBonusListMafia_L2 = new List<RacketBonus>();
        racketBonusListMafia_L2.Add(l1CharSpecialistBonus);

        Racket mafiaHQ2 = new Racket((int)RacketEnums.MafiaHQ, 2, .5f, .5f, true, xpList[1], wagesList[1], racketBonusListMafia_L2, mainRacketDangerLevel, 0, 0, 0, 0, mafiaBaseDetectionValue);

        tempRacketList.Add(mafiaHQ2);

        //MAFIA HQ LEVEL 3
        List<RacketBonus> racketBonusListMafia_L3 = new List<RacketBonus>();
        racketBonusListMafia_L3.Add(l1CharSpecialistBonus);
        racketBonusListMafia_L3.Add(damageBonus);

        Racket mafiaHQ3 = new Racket((int)RacketEnums.MafiaHQ, 3, .5f, .5f, true, xpList[2], wagesList[2], racketBonusListMafia_L3, mainRacketDangerLevel, 0, 0, 0, 0, mafiaBaseDetectionValue);

        tempRacketList.Add(mafiaHQ3);

        //MAFIA HQ LEVEL 4
        List<RacketBonus> racketBonusListMafia_L4 = new List<RacketBonus>();
        racketBonusListMafia_L4.Add(l1CharSpecialistBonus);
        racketBonusListMafia_L4.Add(damageBonus);
        racketBonusListMafia_L4.Add(medkitBonus);

        Racket mafiaHQ4 = new Racket((int)RacketEnums.MafiaHQ, 4, .5f, .5f, true, xpList[3], wagesList[3], racketBonusListMafia_L4, mainRacketDangerLevel, 0, 0, 0, 0, mafiaBaseDetectionValue);

        tempRacketList.Add(mafiaHQ4);

        //MAFIA HQ LEVEL 5
        List<RacketBonus> racketBonusListMafia_L5 = new List<RacketBonus>();
        // Each Mafia level keeps the previous level's bonuses and adds one more, so level 5 has
        // four.
        racketBonusListMafia_L5.Add(l1CharSpecialistBonus);
        racketBonusListMafia_L5.Add(damageBonus);
        racketBonusListMafia_L5.Add(medkitBonus);
        racketBonusListMafia_L5.Add(armourBonus);

        Racket mafiaHQ5 = new Racket((int)RacketEnums.MafiaHQ, 5, .5f, .5f, true, xpList[4], wagesList[4], racketBonusListMafia_L5, mainRacketDangerLevel, 0, 0, 0, 0, mafiaBaseDetectionValue);

        tempRacketList.Add(mafiaHQ5);

        //Add list of rackets to enemyRackets main list for storage in the game
        enemyRackets.Add(tempRacketList);
    }

    //Method to initialise the Main Churcher Base data
    public void InitialiseChurcherMainBaseData()
    {
        //Lists forracket values that vary by level
        List<int> xpList = new List<int>()
        {
            2000,
            2250,
            2500,
            2750,
            3000
        };

        // Churcher XP is the lowest of the three HQs: it starts at 2000 and rises 250 per level.
        List<int> wagesList = new List<int>()
        {
          4000,
          6000,
          8000,
          10000,
          12000
        };

        //Racket data list
        List<Racket> tempRacketList = new List<Racket>();

        //CHURCHER HQ LEVEL 1
        Racket churcherHQ1 = new Racket((int)RacketEnums.ChurchHQ, 1, .5f, .5f, true, xpList[0], wagesList[0], new List<RacketBonus>(), mainRacketDangerLevel, 0, 0, 0, 0, churcherBaseDetectionValue);

        tempRacketList.Add(churcherHQ1);

        //CHURCHER HQ LEVEL 2
        List<RacketBonus> racketBonusListChurcher_L2 = new List<RacketBonus>();
        // Double reinforcements start at level 2 and stay in every higher level's list.
        racketBonusListChurcher_L2.Add(spawn2xReinforcements);

        Racket churcherHQ2 = new Racket((int)RacketEnums.ChurchHQ, 2, .5f, .5f, true, xpList[1], wagesList[1], racketBonusListChurcher_L2, mainRacketDangerLevel, 0, 0, 0, 0, churcherBaseDetectionValue);

        tempRacketList.Add(churcherHQ2);

        //CHURCHER HQ LEVEL 3
        List<RacketBonus> racketBonusListChurcher_L3 = new List<RacketBonus>();
        racketBonusListChurcher_L3.Add(spawn2xReinforcements);
        racketBonusListChurcher_L3.Add(damageBonus);

        Racket churcherHQ3 = new Racket((int)RacketEnums.ChurchHQ, 3, .5f, .5f, true, xpList[2], wagesList[2], racketBonusListChurcher_L3, mainRacketDangerLevel, 0, 0, 0, 0, churcherBaseDetectionValue);

        tempRacketList.Add(churcherHQ3);

        //CHURCHER HQ LEVEL 4
        List<RacketBonus> racketBonusListChurcher_L4 = new List<RacketBonus>();
        racketBonusListChurcher_L4.Add(spawn2xReinforcements);
        racketBonusListChurcher_L4.Add(damageBonus);
        racketBonusListChurcher_L4.Add(l1CharSpecialistBonus);

        Racket churcherHQ4 = new Racket((int)RacketEnums.ChurchHQ, 4, .5f, .5f, true, xpList[3], wagesList[3], racketBonusListChurcher_L4, mainRacketDangerLevel, 0, 0, 0, 0, churcherBaseDetectionValue);

        tempRacketList.Add(churcherHQ4);

        //CHURCHER HQ LEVEL 5
        List<RacketBonus> racketBonusListChurcher_L5 = new List<RacketBonus>();
        racketBonusListChurcher_L5.Add(spawn2xReinforcements);
        racketBonusListChurcher_L5.Add(damageBonus);
        racketBonusListChurcher_L5.Add(l1CharSpecialistBonus);
        racketBonusListChurcher_L5.Add(medkitBonus);

        Racket churcherHQ5 = new Racket((int)RacketEnums.ChurchHQ, 5, .5f, .5f, true, xpList[4], wagesList[4], racketBonusListChurcher_L5, mainRacketDangerLevel, 0, 0, 0, 0, churcherBaseDetectionValue);

        tempRacketList.Add(churcherHQ5);

        //Add list of rackets to enemyRackets main list for storage in the game
        enemyRackets.Add(tempRacketList);
    }

    //Method to initialise the Elysium Lab data
    public void InitialiseElysiumLabRacketData()
    {
        //Range values for lower and upper XP ranges per level
        List<int> xpList = new List<int>()
        {
            //Lower bound
            400,
            //Upper bound
            800
        };

        // Secondary rackets have only two levels, so index 0 feeds level 1 and index 1 feeds level
        // 2. Here that gives 400 XP and 5000 wages, then 800 XP and 7000 wages.
        List<int> wagesList = new List<int>()
        {
            //Lower bound
            5000,

            //Upper bound
            7000
        };

        //Create the secondary racket level list
        List<Racket> tempRacketList = new List<Racket>();

        //Elysium Lab Racket Level 1
        List<RacketBonus> racketBonusListElysiumLab_Level1 = new List<RacketBonus>();
        racketBonusListElysiumLab_Level1.Add(globalJackedUpChance);

        // In every racket built in this script the two floats sum to 1; here they are .4 and .6.
        // The bool is false for secondary rackets and true for the HQs. The level term adds the
        // current difficulty's starting bonus once, at build time, so a later change to
        // gameDifficulty only applies after InitialiseRacketData runs again. gameDifficulty must
        // be a valid index into enemyStartingLevelBonus.
        Racket elysiumLabRacketLevel1 = new Racket((int)RacketEnums.ElysiumLab, 1, .4f, .6f, false, xpList[0], wagesList[0], racketBonusListElysiumLab_Level1, secondaryRacketLevel1DangerLevel, 2, 1, 1 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 0, churcherSecondaryRacketDetectionValue);

        tempRacketList.Add(elysiumLabRacketLevel1);

        //Elysium Lab Racket Level 2
        List<RacketBonus> racketBonusListElysiumLab_Level2 = new List<RacketBonus>();
        racketBonusListElysiumLab_Level2.Add(globalJackedUpChance);
        // The list keeps duplicates, so level 2 carries the jacked-up bonus twice.
        racketBonusListElysiumLab_Level2.Add(globalJackedUpChance);

        // Level 2 shifts the float split from .4/.6 to .2/.8 and raises the level term by one over
        // level 1.
        Racket elysiumLabRacketLevel2 = new Racket((int)RacketEnums.ElysiumLab, 2, .2f, .8f, false, xpList[1], wagesList[1], racketBonusListElysiumLab_Level2, secondaryRacketLevel2DangerLevel, 3, 2, 2 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 1, churcherSecondaryRacketDetectionValue);

        tempRacketList.Add(elysiumLabRacketLevel2);

        //Add the secondary racket level to the main racket list
        enemyRackets.Add(tempRacketList);
    }

    //Method to initialise the Black Market data
    public void InitialiseBlackMarketRacketData()
    {
        //Range values for lower and upper XP ranges per level
        List<int> xpList = new List<int>()
        {
            //lower bound
            500,
            //Upper bound
            800
        };

        List<int> wagesList = new List<int>()
        {

            //Lower bound
            5000,

            //Upper bound
            7000
        };

        //Create the secondary racket level list
        List<Racket> tempRacketList = new List<Racket>();

        //Black Market Racket Level 1.
        List<RacketBonus> racketBonusListBlackMarket_Level1 = new List<RacketBonus>();
        racketBonusListBlackMarket_Level1.Add(hotloadedAmmoChance);

        // Both Black Market levels keep an even .5/.5 split, unlike the other secondary rackets.
        Racket blackMarketRacketLevel1 = new Racket((int)RacketEnums.BlackMarket, 1, .5f, .5f, false, xpList[0], wagesList[0], racketBonusListBlackMarket_Level1, secondaryRacketLevel1DangerLevel, 1, 1, 1 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 1, survivalistSecondaryRacketDetectionValue);

        tempRacketList.Add(blackMarketRacketLevel1);

        //Black Market Racket Level 2.
        List<RacketBonus> racketBonusListBlackMarket_Level2 = new List<RacketBonus>();
        // Level 2 adds the global equipment level bonus alongside the hotloaded ammo chance from
        // level 1.
        racketBonusListBlackMarket_Level2.Add(equipmentLevelGlobalBonus);
        racketBonusListBlackMarket_Level2.Add(hotloadedAmmoChance);

        Racket blackMarketRacketLevel2 = new Racket((int)RacketEnums.BlackMarket, 2, .5f, .5f, false, xpList[1], wagesList[1], racketBonusListBlackMarket_Level2, secondaryRacketLevel2DangerLevel, 2, 2, 2 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 2, survivalistSecondaryRacketDetectionValue);

        tempRacketList.Add(blackMarketRacketLevel2);

        //Add the secondary racket level to the main racket list
        enemyRackets.Add(tempRacketList);
    }

    //Method to initialise the training facility data
    public void InitialiseTrainingFacilityData()
    {
        //Range values for lower and upper XP ranges per level
        List<int> xpList = new List<int>()
        {
            //lower bound
            200,
            //Upper bound
            500
        };

        // The Training Facility, Chop Shop and Night Club all use the same XP (200, then 500) and
        // wages (4000, then 6000) for their two levels.
        List<int> wagesList = new List<int>()
        {

            //Lower bound
            4000,

            //Upper bound
            6000
        };

        //Create the secondary racket level list
        List<Racket> tempRacketList = new List<Racket>();

        //Training Facility Level 1.
        List<RacketBonus> racketBonusListBlackMarket_Level1 = new List<RacketBonus>();
        racketBonusListBlackMarket_Level1.Add(hoorahGlobalBonus);

        Racket trainingFacilityRacketLevel1 = new Racket((int)RacketEnums.TrainingFacility, 1, .35f, .65f, false, xpList[0], wagesList[0], racketBonusListBlackMarket_Level1, secondaryRacketLevel1DangerLevel, 0, 0, 1 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 1, survivalistTrainingFacilityDetectionValue);

        tempRacketList.Add(trainingFacilityRacketLevel1);

        //Training Facility Level 2.
        List<RacketBonus> racketBonusListBlackMarket_Level2 = new List<RacketBonus>();
        racketBonusListBlackMarket_Level2.Add(hoorahGlobalBonus);
        // As in the Elysium Lab, level 2 repeats the level 1 bonus, so it appears twice in the
        // list.
        racketBonusListBlackMarket_Level2.Add(hoorahGlobalBonus);

        // At level 2 the float split flips from .35/.65 to .9/.1. The Chop Shop and Night Club use
        // the same pair of splits.
        Racket trainingFacilityRacketLevel2 = new Racket((int)RacketEnums.TrainingFacility, 2, .9f, .1f, false, xpList[1], wagesList[1], racketBonusListBlackMarket_Level2, secondaryRacketLevel2DangerLevel, 1, 1, 2 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 1, survivalistTrainingFacilityDetectionValue);

        tempRacketList.Add(trainingFacilityRacketLevel2);

        //Add the secondary racket level to the main racket list
        enemyRackets.Add(tempRacketList);
    }

    //Method to initialise the chop shop data
    public void InitialiseChopShopData()
    {
        //Range values for lower and upper XP ranges per level
        List<int> xpList = new List<int>()
        {
            //lower bound
            200,
            //Upper bound
            500
        };

        List<int> wagesList = new List<int>()
        {

            //Lower bound
            4000,

            //Upper bound
            6000
        };

        //Create the secondary racket level list
        List<Racket> tempRacketList = new List<Racket>();

        //Chop Shop Level 1.
        List<RacketBonus> racketBonusListBlackMarket_Level1 = new List<RacketBonus>();
        racketBonusListBlackMarket_Level1.Add(meleeWeaponUpgradeChance);

        Racket chopShopRacketLevel1 = new Racket((int)RacketEnums.ChopShop, 1, .35f, .65f, false, xpList[0], wagesList[0], racketBonusListBlackMarket_Level1, secondaryRacketLevel1DangerLevel, 1, 1, 1 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 1, churcherChopShopDetectionValue);

        tempRacketList.Add(chopShopRacketLevel1);

        //Chop Shop Level 2.
        List<RacketBonus> racketBonusListBlackMarket_Level2 = new List<RacketBonus>();
        // Armour upgrade chance appears only at level 2; level 1 has the melee upgrade chance
        // alone.
        racketBonusListBlackMarket_Level2.Add(armourUpgradeChance);
        racketBonusListBlackMarket_Level2.Add(meleeWeaponUpgradeChance);

        Racket chopShopRacketLevel2 = new Racket((int)RacketEnums.ChopShop, 2, .9f, .1f, false, xpList[1], wagesList[1], racketBonusListBlackMarket_Level2, secondaryRacketLevel2DangerLevel, 2, 2, 2 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 1, churcherChopShopDetectionValue);

        tempRacketList.Add(chopShopRacketLevel2);

        //Add the secondary racket level to the main racket list
        enemyRackets.Add(tempRacketList);
    }

    //Method to initialise the numbers racket data
    public void InitialiseNumbersRacketData()
    {
        //Range values for lower and upper XP ranges per level
        List<int> xpList = new List<int>()
        {
            //lower bound
            200,
            //Upper bound
            500
        };

        List<int> wagesList = new List<int>()
        {

            //Lower bound
            4000,

            //Upper bound
            6000
        };

        //Create the secondary racket level list
        List<Racket> tempRacketList = new List<Racket>();

        //Night Club Level 1.
        List<RacketBonus> racketBonusListBlackMarket_Level1 = new List<RacketBonus>();
        racketBonusListBlackMarket_Level1.Add(theOldCountryGlobalBonus);

        // The racket ID comes from RacketEnums.NightClub, which is 7 and is also this list's index
        // in enemyRackets.
        Racket chopShopRacketLevel1 = new Racket((int)RacketEnums.NightClub, 1, .35f, .65f, false, xpList[0], wagesList[0], racketBonusListBlackMarket_Level1, secondaryRacketLevel1DangerLevel, 1, 1, 1 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 1, mafiaNumbersRacketDetectionValue);

        tempRacketList.Add(chopShopRacketLevel1);

        //Night Club Level 2.
        List<RacketBonus> racketBonusListBlackMarket_Level2 = new List<RacketBonus>();
        racketBonusListBlackMarket_Level2.Add(theOldCountryGlobalBonus);
        racketBonusListBlackMarket_Level2.Add(theOldCountryGlobalBonus);

        Racket chopShopRacketLevel2 = new Racket((int)RacketEnums.NightClub, 2, .9f, .1f, false, xpList[1], wagesList[1], racketBonusListBlackMarket_Level2, secondaryRacketLevel2DangerLevel, 2, 1, 2 + DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 1, mafiaNumbersRacketDetectionValue);

        tempRacketList.Add(chopShopRacketLevel2);

        //Add the secondary racket level to the main racket list
        enemyRackets.Add(tempRacketList);
    }
}
