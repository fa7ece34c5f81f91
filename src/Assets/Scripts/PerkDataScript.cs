/*
 * Holds the game's perk catalogue and answers questions about it for one character at a time.
 * InitialisePerkData fills perkList with 77 perks at indices 0 to 76, and every other method
 * indexes into that list, so it has to run before any lookup. The availability checks compare a
 * CharacterContainer's level, contractor ID, final stat and skill values, and per-perk ownership
 * flags against each perk's requirement fields. GetPerkRequirementString turns those same fields
 * into display text. AddPerkPermanentOnceOffBonus applies a perk's one-time reward, packed into a
 * Vector3, to the character's stats, skills or unspent stat points.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// It defines no Unity callbacks of its own, so nothing in this class fills perkList until
/// InitialisePerkData is called.
/// </summary>
public class PerkDataScript : MonoBehaviour {


	//Stores a list of all perks in the game, which are populated in InitialisePerkData
	public List<Perk> perkList;


	//Some constants to try and make it easier to know which ones are used where
	private int noRequisitePerk = -1;
	/// <summary>
	/// Passed in the stat-requirement slot. The checks below test reqStatNumber &gt; -1, so any
	/// negative value, not just -1, counts as no stat requirement.
	/// </summary>
	private int noRequisiteStat = -1;
	/// <summary>
	/// Passed in the skill-requirement slot. The checks test reqSkillNumber &gt; -1, so any
	/// negative index means no skill requirement.
	/// </summary>
	private int noRequisiteSkill = -1;

	/// <summary>
	/// Marks a perk with no one-time bonus. AddPerkPermanentOnceOffBonus compares against the same
	/// (-1,-1,-1) value and does nothing when they match.
	/// </summary>
	private Vector3 noOnceOffBonus = new Vector3(-1, -1, -1);

	private int skillGainAmount = 5;
	//this method returns a string containing the required perks etc required to take a perk. So if you needed to be a survivalist, at least level 5, have an endurance of at least 7 and piloting of 8 it would return a string which could be used on it's own, or easily modified. 
	public string GetPerkRequirementString(int perkNoIn)
	{

		// Parts are appended in a fixed order: contractor, level, required perk, stat, then skill.
		// A perk with none of these returns an empty string.
		string reqString = string.Empty;
		// perkNoIn must be a valid index into perkList. An out-of-range value makes the List
		// indexer throw.
		Perk checkedPerk = perkList[perkNoIn];
		// Records whether anything has been written yet, so ", " goes only between parts and never
		// at the start. Example: a perk open to any contractor, with level 0, requiring perk 26
		// and skill 7 at 70, yields "Fearsome Presence , " followed by the skill name and " 70".
		bool requisitesFound = false;

		//First get whether the character has to be a particular type
		if(checkedPerk.perkAvailableTo != -2)
		{
			// -2 means any contractor and adds no text. -1 and non-negative values name who may
			// take the perk.
			if(checkedPerk.perkAvailableTo == -1)
			{
				// -1 maps to one fixed character name rather than to an entry in the contractor
				// table.
				reqString += "Sam Contino";
			}
			else
			{
				// Any other value is used as an index into Enums.contractorStrings, so it has to
				// lie within that array.
				reqString += Enums.contractorStrings[checkedPerk.perkAvailableTo];
			}

			requisitesFound = true;
		}

		//Then get whether they need a particular level
		if(checkedPerk.minimumCharacterLevel > 0)
		{
			if(requisitesFound){
				reqString += ", ";
				// Clearing the flag here has no lasting effect, because it is set true again right
				// after the text is appended; only the separator matters.
				requisitesFound = false;
			}

			// Example: a minimumCharacterLevel of 10 appends "Level 10".
			reqString += "Level " + checkedPerk.minimumCharacterLevel;
			requisitesFound = true;
		}

		//Then get whether they need to have a perk
		if(checkedPerk.reqPerkNumber > -1)
		{
			if(requisitesFound){
				reqString += ", ";
				requisitesFound = false;
			}

			// reqPerkNumber is used as an index back into perkList. This relies on each perk
			// sitting at the list position that matches its number, as InitialisePerkData builds
			// it. The space after the name becomes part of the output.
			reqString += perkList[checkedPerk.reqPerkNumber].perkName.ToString() + " ";
			requisitesFound = true;
		}

		//then get whether they need a stat, and the amount of that stat
		if(checkedPerk.reqStatNumber > -1)
		{
			if(requisitesFound){
				reqString += ", ";
				requisitesFound = false;
			}

			// The stat number indexes Enums.charStatStrings. The text is the stat name, a space
			// and the minimum amount, so a requirement of stat 5 at 6 gives the name at index 5
			// followed by " 6".
			reqString += Enums.charStatStrings[checkedPerk.reqStatNumber] + " " + checkedPerk.reqStatAmount;
			requisitesFound = true;
		}

		//then get whether they need a skill, and the amount of that skill
		if(checkedPerk.reqSkillNumber > -1)
		{
			if(requisitesFound){
				reqString += ", ";
				requisitesFound = false;
			}

			// This follows the same pattern for skills: the name comes from
			// Enums.charSkillsStrings, followed by the required amount.
			reqString += Enums.charSkillsStrings[checkedPerk.reqSkillNumber] + " " + checkedPerk.reqSkillAmount;
			requisitesFound = true;
		}

		// No trailing separator is ever left, because ", " is only written just before a new part.
		return reqString;

	}

	//this helper method returns a list of ints representing the perks a character owns, can still equip, or has but is not able to equip. The int returned is the index of the perk stored in the perkList list.
	public List<int> GetPerkNumberListByOwnershipType(CharacterContainer charContainerIn, int requestedPerkOwnershipTypeIn)
	{
		// Logs on every call, so callers that run this often will fill the console.
		Debug.Log("PerkDataScript.GetPerkNumberListByOwnershipType. Method called. Type is: " + requestedPerkOwnershipTypeIn);
		// Only the exact values 0 and 2 select an availability list. The unavailable list leaves
		// out owned perks, and the available list can never contain them, so the three results
		// never overlap.
		if(requestedPerkOwnershipTypeIn == 0)
		{
			//0 works as bool true, and is the available perks
			return GetAvailablePerks(charContainerIn, true);
		}
		else if(requestedPerkOwnershipTypeIn == 2){
			//2 works as bool false, and returns the character's unavailable perks
			return GetAvailablePerks(charContainerIn, false);	
		}
		else
		{
			//anything else returns the character's owned perks.
			return GetOwnedPerks(charContainerIn);
		}
	}

	//returns a list of integers representing perks the passed char container has.
	public List<int> GetOwnedPerks(CharacterContainer charContainerIn)
	{
		// Indices come from positions in the character's flag list and come out in ascending
		// order. An empty flag list, or one with no true entries, gives an empty result.
		List<int> ownedPerkList = new List<int>();

		// The loop bound is the character's own list, not perkList. Callers that then look these
		// indices up in perkList need the two lengths to match.
		for(int i = 0; i < charContainerIn.charPerkList.Count; i++)
		{
			//Find perks the Char has got
			if(charContainerIn.charPerkList[i] == true)
			{
				//Add that perk number to the list of owned perks
				ownedPerkList.Add(i);

			}

		}

		return ownedPerkList;
	}

	//this method returns a list of perks the passed container has, or doesn't have, which it can equip or unlock. Yeah, quite yuck really, one method, two booleans. Doesn't love me, why doesn't it love me?
	public List<int> GetAvailablePerks(CharacterContainer charContainerIn, bool getAvailablePerksIn)
	{

		// Perks are visited from 0 upward, so the result is in ascending perk-number order. An
		// empty perkList gives an empty result.
		List<int> availablePerkList = new List<int>();

		// This iterates perkList but reads charPerkList[i], so the character's flag list must have
		// at least perkList.Count entries or the indexer throws.
		for(int i = 0; i < perkList.Count; i++)
		{
			//true if character meets all the requirements. 
			bool perkAvailable = true;

			//Whether the enquiry is about whether the char has this perk or not. Note requiredPerk is a precise perk number, perkAvailableTo is a contractor number
			bool perkAlreadyOwned = false;

			//Check whether the char meets requirements
			//if the character already owns the perk, we don't need to check whether it's available, it isn't, but their level might now be out of range. 
			if(charContainerIn.charPerkList[i] == true)
			{
				// Forcing an owned perk to unavailable keeps it out of the available list.
				// perkAlreadyOwned then keeps it out of the unavailable list too.
				perkAvailable = false;
				perkAlreadyOwned = true;
			}
			else
			{

				//Check whether they can unlock the perk
				//Basic level requirement check
				if(charContainerIn.characterLevel < perkList[i].minimumCharacterLevel)
				{
					// The level must be at least the minimum: with a minimum of 10, level 9 fails
					// and level 10 passes. No later check sets perkAvailable back to true.
					perkAvailable = false;
				}

				//Contractor requirement - if perk available to = -2, any contractor can have it
				if(perkList[i].perkAvailableTo != -2)
				{
					//but if it's not...
					if(perkList[i].perkAvailableTo != charContainerIn.contractorID)
					{
						//Then this not a perk for this contractor and is unavailable to them
						perkAvailable = false;
					}

				}

			}

			//stat requirements
			if(perkAvailable == true && perkList[i].reqStatNumber > -1)
			{
				//finding the stat
				int reqStatNumber = perkList[i].reqStatNumber;

				// Uses finalStatValue, not the baseStatValue that the once-off bonus raises, and a
				// value equal to reqStatAmount passes. Because the test is guarded by
				// perkAvailable, the stat list is only read for perks still in the running.
				if(charContainerIn.charStatsList[reqStatNumber].finalStatValue < perkList[i].reqStatAmount)
				{
					perkAvailable = false;
				}
			}

			//skill requirements
			if(perkAvailable == true && perkList[i].reqSkillNumber > -1)
			{
				//the the skill...
				int reqSkillNumber = perkList[i].reqSkillNumber;
				// This local holds the character's final skill value, which is compared with the
				// perk's required amount. Example: with a requirement of 50, a value of 49 fails
				// and 50 passes.
				int reqSkillAmount = charContainerIn.charSkillList[reqSkillNumber].finalSkillValue;

				//Do they have it?
				if(reqSkillAmount < perkList[i].reqSkillAmount)
				{
					perkAvailable = false;
				}
			}

			//Does the perk need another perk?
			if(perkAvailable == true && perkList[i].reqPerkNumber > -1)
			{
				//is that perk present?
				if(charContainerIn.charPerkList[perkList[i].reqPerkNumber] == false)
				{
					//don't have the perk, perk unavailable
					perkAvailable = false;
				}
			}

			//so now we know whether the perk's available, we need to find out whether they asked for it to be available to make this list or !not!
			if(getAvailablePerksIn == true && perkAvailable == true)
			{
				// Only perks that passed every check are added here. Owned perks never qualify,
				// because ownership already forced perkAvailable to false.
				availablePerkList.Add(i);
			}
			else if(getAvailablePerksIn == false && perkAvailable == false && perkAlreadyOwned == false)
			{
				//Slightly tweaky - if the requester only wants perks which aren't available, and this perk isn't, and they don't already have it, add to list
				availablePerkList.Add(i);
			}

		}
		return availablePerkList;

	}

	//this is where perkData is intitialised into the perkList list
	public void InitialisePerkData()
	{

		// Replaces the list outright, so a second call builds fresh Perk objects and drops any
		// runtime changes made to the old entries from this component's view.
		perkList = new List<Perk>();

		//Adding all the perks to the perklist. 

		Perk perk_00 = new Perk(0, "Fastest Gun In Reiker", 1, -2, "" + Enums.perkFastestGunChance  +"% chance not to expend AP with pistol or SMG attack.", false, 0, noRequisitePerk, noRequisiteStat, 0, 1, 50, noOnceOffBonus, "Fast reflexes and a high level of familiarity with small firearms have given you a chance to attack with a pistol or SMG, without expending AP.", 0);
		// Each perk's first constructor argument matches the index it is added at.
		// GetPerkRequirementString and GetAvailablePerks rely on this when they use reqPerkNumber
		// as a list index. Description texts are built from Enums values once, here, so they show
		// those values as they stand when this runs.
		perkList.Add(perk_00);

		// The stat slot carries 5 with an amount of 6, where other perks pass noRequisiteStat and
		// 0. A fraction such as 0.1 for the heal value would read "Gain 10% of your health".
		Perk perk_01 = new Perk(1, "Battle Frenzy", 2, -2, "Gain " + (Enums.battleFrenzyHealFloat * 100) + "% of your health on defeating an enemy.", false, 0, noRequisitePerk, 5, 6, noRequisiteSkill, 0, noOnceOffBonus, "Defeating an enemy in battle rouses your warrior spirit, instilling confidence and steeling you for the next engagement.", 0);
		perkList.Add(perk_01);

		Perk perk_02 = new Perk(2, "Close Quarters Rifleman", 1, -2, "Halves CTH Penalty for firing an Assault Rifle with an adjacent opponent and reduces chance of being interrupted when firing an assault rifle by " + Enums.rifleInterruptReduction + "%.", false, 0, noRequisitePerk, noRequisiteStat, 0, 1, 40, noOnceOffBonus, "A childhood spent watching action movies featuring slick SWAT guys has given you a better feel for how to wield assault rifles at close quarters, halving the chance to hit penalty you suffer when attempting to fire with an adjacent opponent.", 0);
		perkList.Add(perk_02);

		// Multipliers are shown as their excess over 1. A modifier of 1.25 becomes (1.25-1)*100 =
		// 25, so the text reads "25% bonus damage".
		Perk perk_03 = new Perk(3, "Grudge - Survivalists", 3, 0, ((Enums.grudgeDamageModifier-1)*100) + "% bonus damage versus Survivalists.", false, 0, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, "Elena Furey's contempt for the survivalists is so acute that when engaging them in battle, her every thought and act is absolutely focused on bringing about their demise.", 0);
		perkList.Add(perk_03);

		// The same convention applies to the heal bonus: a modifier of 1.5 would read "Heal 50%
		// more HP".
		Perk perk_04 = new Perk(4, "Paramedic", 3, 1, "Heal " + ((Enums.paramedicHealBonusModifier-1)*100) + "% more HP with trauma kits.", false, 0, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, "Several years spent treating emergency trauma cases has provided Emilia DeSoto with an instinct for the best course of treatment.", 0);
		perkList.Add(perk_04);

		Perk perk_05 = new Perk(5, "Flurry", 0, -2, "" + Enums.flurryChance + "% chance to not expend AP when making an unarmed attack.", false, 0, noRequisitePerk, noRequisiteStat, 0, 0, 50, noOnceOffBonus, "Years of training in hand to hand combat have given you incredible speed and timing, allowing you to occasionally launch additional, unexpected attacks.", 0);
		perkList.Add(perk_05);

		Perk perk_06 = new Perk(6, "Close Quarters Sniper", 1, -2, "Halves CTH Penalty for firing a Precision Rifle with an adjacent opponent and reduces chance of being interrupted when firing a precision rifle by " + Enums.rifleInterruptReduction + "%.", false, 0, noRequisitePerk, noRequisiteStat, 0, 1, 40, noOnceOffBonus, "Having recently read chapter 'Firing Under Pressure' from the best selling 'Death From Afar: A Sniper's Handbook' you now feel more confident in wielding a  precision rifle when enemies are nearby.", 0);
		perkList.Add(perk_06);

		Perk perk_07 = new Perk(7, "From The Hip", 1, -2, "Reduces the Minimum Range of Precision Rifles by 2.", false, 0, noRequisitePerk, noRequisiteStat, 0, 1, 50, noOnceOffBonus, "If watching westerns has taught you anything about life it's that lighting a match from your stubble is about as cool as you can get without falling in, and that you don't *really* need to aim to hit a distant target.", 0);
		perkList.Add(perk_07);

		// This and several later perks pass 17 arguments instead of 15, so they use a different
		// Perk constructor overload.
		Perk perk_08 = new Perk(8, "Adrenaline", 4, -2, "+50% AP for this turn, but lose your next turn.", false, 0, noRequisitePerk, 4, 6, -1, 0, noOnceOffBonus, "A responsive adrenal system allows this character to put on a desperate burst of speed for a single turn, increasing AP for that turn by 50%. This exertion, however, leaves the character too exhausted to act on the next turn.", 0, 2, 1);
		perkList.Add(perk_08);

		Perk perk_09 = new Perk(9, "Taunt", 2, -2, "Increases enemy aggression toward this character for 2 turns and reduces incoming damage by " + (Enums.tauntIncomingDamageReductionModifier*100) + "%.", false, 0, noRequisitePerk, 5, 7, -1, 0, noOnceOffBonus, "A keen understanding of the nuances of the criminal mind enables this character to use taunts to draw attention away from allies.", 0, 3, 1);
		perkList.Add(perk_09);

		Perk perk_10 = new Perk(10, "Tinkerer", 2, -2, "Reduces armour and weapon deterioration by " + (Enums.wellOiledDeteriorationReduction * 100) + "%.", false, 0, noRequisitePerk, noRequisiteStat, 0, 4, 50, noOnceOffBonus, "On the streets, your life depends on your equipment. Spending every spare moment patching up armour, reinforcing melee weapons, stripping down and oiling guns, greatly reduces the risk of equipment failure in the field.", 0);
		perkList.Add(perk_10);

		Perk perk_11 = new Perk(11, "Precise Strike", 0, -2, "+" + Enums.calculatedStrikePerkCriticalBonus + "% chance of critical hit when attacking with a bladed weapon.", false, 0, noRequisitePerk, noRequisiteStat, 0, 0, 50, noOnceOffBonus, "Considerable experience in fighting with blades has granted you significant insight into how to strike in order to maximise the chance of doing serious damage.", 0);
		perkList.Add(perk_11);

		Perk perk_12 = new Perk(12, "Heavy Swing", 0, -2, "" + ((Enums.heavySwingDamageMultiplier-1)*100) + "% damage on attacks made with blunt weapons.", false, 0, noRequisitePerk, noRequisiteStat, 0, 0, 50, noOnceOffBonus, "Line 'em up, knock 'em down. When you hit with a blunt weapon, you really hit.     ", 0);
		perkList.Add(perk_12);

		Perk perk_13 = new Perk(13, "Read The Label", 2, -2, "" + ((Enums.readTheLabelHealBonus-1)*100) + "% bonus to healing.", false, 0, noRequisitePerk, noRequisiteStat, 0, 5, 40, noOnceOffBonus, "Some believe your natural ability at healing is a divine gift, whereas others credit a highly intelligent and critical mind. Let them believe what they want. The truth is much simpler.", 0);
		perkList.Add(perk_13);

		Perk perk_14 = new Perk(14, "An Eye For Weakness", 3, 2, "" + Enums.eyeForWeaknessChance + "% chance to find weakness in adjacent enemy. Enemies with a revealed weakness suffer an additional " + ((Enums.weaknessDiscoveredDamageBonus-1)*100) + "%.", false, 0, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, "The combination of a keen eye, and being a somewhat unwilling participant in far too many fist fights allows Ray Case a chance to discover weaknesses in nearby enemies.", 0);
		perkList.Add(perk_14);

		// ToString("f0") formats with no decimal places. A multiplier of 1.333 gives 33.3, which
		// is shown as "33".
		Perk perk_15 = new Perk(15, "Better Criticals", 7, -2, "Increases criticial damage by " + (((Enums.betterCriticalsDamageMultiplier-1)*100).ToString("f0")) + "%.", false, 12, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_15);

		// AddPerkPermanentOnceOffBonus reads the vector (0,6,1) as type 0 (stat) with number 6.
		// That adds one unspent stat point rather than raising a stat, and the z value of 1 is not
		// read on that path.
		Perk perk_16 = new Perk(16, "UPLIFT!", 7, -2, "Immediately gain 1 stat point.", false, 10, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0,  new Vector3(0,6,1), string.Empty, 0);
		perkList.Add(perk_16);

		Perk perk_17 = new Perk(17, "Pack Mule", 7, -2, "Increases max carry weight by " + Enums.packMuleCarryBonus + " lbs.", false, 0, noRequisitePerk, 1, 5, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_17);

		Perk perk_18 = new Perk(18, "Defuser", 5, -2, "" + Enums.defuserChance + "% Chance to catch, defuse, and keep a thrown explosive.", false, 0, noRequisitePerk, 4, 7, 2, 40, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_18);

		// The prerequisite-perk slot holds 5 instead of noRequisitePerk, so this perk needs perk 5
		// owned first; GetAvailablePerks checks charPerkList[5].
		Perk perk_19 = new Perk(19, "Dim Mak", 0, -2, "Unlocks an unarmed attack that paralyzes opponents, making them miss their next turn. Paralyzed enemies are easier to hit, but paralysis is removed when they are hit.", false, 0,5, 1, 7, 0, 75, noOnceOffBonus, string.Empty, 2);
		perkList.Add(perk_19);

		Perk perk_20 = new Perk(20, "Quarterback", 5, -2, "Throwing Range increased by " + Enums.quarterbackThrowRangeBonus + ".", false, 0, noRequisitePerk, 1, 7, 2, 40, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_20);

		Perk perk_21 = new Perk(21, "Athletic", 4, -2, "Grants 2 Move AP per turn.", false, 0, noRequisitePerk, 4, 8, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_21);

		Perk perk_22 = new Perk(22, "Tough Guy", 2, -2, "Permanently Gain " + ((Enums.toughguyHPBonusModifier-1)*100) + "% HP.", false, 0, noRequisitePerk, 5, 6, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_22);

		Perk perk_23 = new Perk(23, "Deep Sleeper", 2, -2, "Restore HP 50% more quickly when resting.", false, 0, noRequisitePerk, 5, 5, 5, 35, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_23);

		Perk perk_24 = new Perk(24, "Investor", 7, -2, "Gain " + (Enums.investorDailyInterest * 100) + "% of wealth at the end of every day. Does not stack.", false, 0, noRequisitePerk, noRequisiteStat, 0, 6, 40, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_24);

		Perk perk_25 = new Perk(25, "AP Bank", 4, -2, "Increases Max AP by 2, allowing you to carry over 2 additional unused AP between turns, and start combat with 2 extra AP.", false, 0, noRequisitePerk, 5, 6, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_25);

		Perk perk_26 = new Perk(26, "Fearsome Presence", 6, -2, "Enemies in this character's command radius suffer a " + Enums.fearCTHPenalty + "% CTH penalty when attacking.", false, 0, noRequisitePerk, noRequisiteStat, 0, 7, 40, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_26);

		Perk perk_27 = new Perk(27, "Controlled Breathing", 1, -2, "Firearm CTH + " + Enums.controlledBreathingTurn1RangedCTHBonus + "% this round, " + Enums.controlledBreathingTurn2RangedCTHPenalty + "% next round.", false, 0, noRequisitePerk, noRequisiteStat, 0, 1, 45, noOnceOffBonus, string.Empty, 0, 2, 1);
		perkList.Add(perk_27);

		// The explosive figure uses (1 - modifier), so a damage modifier of 0.75 is shown as a 25%
		// reduction.
		Perk perk_28 = new Perk(28, "Hunker Down", 2, -2, "Reduces enemy CTH by " + Enums.hunkerDownEnemyCTHPenalty + "% and explosive damage by " + (1 - Enums.hunkerDownExplosiveDamageModifier) * 100 + "% for 1 turn.", false, 2, noRequisitePerk, noRequisiteStat, 0, -1, 0, noOnceOffBonus, string.Empty, 1, 1, 1);
		perkList.Add(perk_28);

		Perk perk_29 = new Perk(29, "Tag!", 6, -2, "Provides a " + ((Enums.taggedDamageModifier-1)*100) + "% damage bonus against this enemy for 2 turns.", false, 0, noRequisitePerk, 2, 6, -1, 0, noOnceOffBonus, string.Empty, 1, 2, 1);
		perkList.Add(perk_29);

		// Requires perk 11 through the prerequisite slot. Perk 31 below requires perk 12 and shows
		// the same Enums.arteryStaggeringDamageMultiplier percentage.
		Perk perk_30 = new Perk(30, "Artery Strike", 0, -2, "Artery Strike unlocks a new bladed attack, which causes heavy bleeding damage. In addition, all bladed attacks inflict " + ((Enums.arteryStaggeringDamageMultiplier-1)*100).ToString("f0") + "% extra damage.", false, 0,11, 1, 6, 0, 75, noOnceOffBonus, string.Empty, 2);
		perkList.Add(perk_30);

		Perk perk_31 = new Perk(31, "Concussive Blow", 0, -2, "Concussive Blow unlocks a new blunt weapon attack, which causes heavy concussion. In addition, all blunt attacks inflict " + ((Enums.arteryStaggeringDamageMultiplier-1)*100).ToString("f0") + "% extra damage.", false, 0,12, 1, 7, 0, 75, noOnceOffBonus, string.Empty, 2);
		perkList.Add(perk_31);

		Perk perk_32 = new Perk(32, "Friendly Fire", 1, -2, "Allies in a shotgun's cone of fire will not be hit.", false, 0, noRequisitePerk, noRequisiteStat, 0, 1, 50, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_32);

		Perk perk_33 = new Perk(33, "Message Sent", 1, -2, "Incapacitating an enemy with a shotgun has a " + Enums.traumatiseChanceOutOf100 + "% chance to traumatise enemies within 2 tiles, leading to " + Enums.traumatisedDamageMultiplier * 100 + "% damage for 2 rounds, but increasing their chance to flee.", false, 0, noRequisitePerk, 3, 8, 1, 80, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_33);

		// Enums values are inserted as they are. The initiative penalty is preceded by a literal
		// "-", so a positive value reads as a penalty.
		Perk perk_34 = new Perk(34, "Nocturnal", 7, -2, "Between 8PM and 8AM, gain " + Enums.nocturnalNightAPBonus + " Max & AP per turn, " + Enums.nocturnalNightInitiativeBonus + " initiative, +" + ((Enums.nocturnalDamageDealtMulitplier-1)*100) + "% damage, and suffer no night time ranged penalty. Outside these hours " + Enums.nocturnalDaytimeCTHPenalty + "% CTH, -" + Enums.nocturnalDaytimeInitiativePenalty + " initiative.", false, 10, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_34);

		Perk perk_35 = new Perk(35, "Critical Charge", 7, -2, "Increases critical chance by " + Enums.criticalChargePerAttackIncrease + " for each non critical attack made. Resets with a successful critical.", false, 8, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_35);

		Perk perk_36 = new Perk(36, "Insult", 6, -2, "Increases critical chance for all attacks against the target  character by " + Enums.insultCriticalBonus + "% for the remainder of the battle.", false, 0, noRequisitePerk, 2, 6, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 1, 2, 1);
		perkList.Add(perk_36);

		Perk perk_37 = new Perk(37, "Wrecking Ball", 0, -2, "Attacks made with blunt melee weapons do twice as much armour damage.", false, 0, noRequisitePerk, 1, 7, 0, 60, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_37);

		Perk perk_38 = new Perk(38, "Stand Fast", 3, 3, "Twice per battle, when an attack should incapacitate an ally, the ally will survive with 1HP.", false, 0, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_38);

		Perk perk_39 = new Perk(39, "Tactical Delay", 6, -2, "Allows party characters to delay their turn at no AP cost.", false, 0, noRequisitePerk, 2, 5, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_39);

		Perk perk_40 = new Perk(40, "All Out Offensive", 6, -2, "Increases damage by all party members by " + ((Enums.allOutOffensiveDamageMultiplier-1)*100) + "% for 1 turn.", false, 0, noRequisitePerk, 2, 9, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 5, 2, 1);
		perkList.Add(perk_40);

		// Needs perk 26, the command-radius perk above, plus skill 7 at 70 where perk 26 asks only
		// 40.
		Perk perk_41 = new Perk(41, "Terrifying Presence", 6, -2, "Enemies in this character's command radius suffer a " + Enums.terrorCTHPenalty + "% CTH penalty when attacking.", false, 0, 26, noRequisiteStat, 0, 7, 70, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_41);

		Perk perk_42 = new Perk(42, "Mind Cracker", 7, -2, "Increases the chance of succesfully interrogating by " + Enums.mindCrackerInterrogationBonus + "%.", false, 0, noRequisitePerk, noRequisiteStat, 0, 7, 55, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_42);

		Perk perk_43 = new Perk(43, "Medical Emergency", 2, -2, "+" + Enums.medicalEmergencyExtraAP + " AP, +" + Enums.medicalEmergencyExtraMoveAP + " move AP, +" + ((Enums.medicalEmergencyHealingBonus-1)*100) + "% extra healing. The character is unaffected by interrupts, but attacks do " + (Enums.medicalEmergencyAttackDamageMultiplier*100) + "% damage. Can only be activated if ally health <" + (Enums.medicalEmergencyActivationMinCharHealth*100) + "%.", false, 0, noRequisitePerk, 0, 8, 5, 70, noOnceOffBonus, string.Empty, 0, 2, 1);
		perkList.Add(perk_43);

		Perk perk_44 = new Perk(44, "Combat Rigging", 7, -2, "Gain an additional equipment slot.", false, 0, noRequisitePerk, 0, 8, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_44);

		Perk perk_45 = new Perk(45, "Regeneration", 2, -2, "Regen " + Enums.regenerationHPPercentPerTurn*100 + "% of current max HP per turn, to a maximum of 50% of current max HP.", false,  0, noRequisitePerk, 5, 8, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_45);

		Perk perk_46 = new Perk(46, "Know Thine Enemy", 7, -2, "Reveals enemy armour level, equipment, and reinforcements. Can be activated to reveal an enemy trait once per turn.", false, 0, noRequisitePerk, noRequisiteStat, 0, 8, 40, noOnceOffBonus, string.Empty, 0, 1, 1);
		perkList.Add(perk_46);

		Perk perk_47 = new Perk(47, "Volatile", 3, 4, Enums.volatileChance + "% chance to do " + ((Enums.volatileDamageMultiplier-1)*100) + "% more damage with explosives.", false, 0, noRequisitePerk,noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_47);

		Perk perk_48 = new Perk(48, "Berserker Charge", 4, -2, "Unlocks activated ability which provides " + Enums.berserkerChargeMoveAP + " movement AP. Defeating an enemy resets cooldown.", false, 0, noRequisitePerk, 5, 7, 0, 70, noOnceOffBonus, string.Empty, 0, 3, 1);
		perkList.Add(perk_48);

		Perk perk_49 = new Perk(49, "Fast Off The Blocks", 4, -2, "+" + Enums.fastOffTheBlocks + " initiative.", false, 0, noRequisitePerk, 4, 7, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_49);

		Perk perk_50 = new Perk(50, "Grazed Limbs", 1, -2, "Shotgun attacks have a " + Enums.grazedLimbsStatusEffectChance + "% chance to inflict the shaky hands or hamstrung status effect.", false, 0, noRequisitePerk, 3, 7, 1, 70, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_50);

		// Requires perk 22 as well as stat and skill thresholds, so GetAvailablePerks lists it as
		// unavailable until perk 22 is owned.
		Perk perk_51 = new Perk(51, "Behemoth", 2, -2, "Reduces incoming damage by " + (Enums.behemothDamageReductionModifier*100).ToString("f0") + "%.", false, 16, 22, 5, 10, 0, 80, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_51);

		Perk perk_52 = new Perk(52, "Atheist", 3, 5, "" + ((Enums.grudgeDamageModifier-1)*100) + "% bonus damage versus Churchers.", false, 0, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_52);

		Perk perk_53 = new Perk(53, "Soldier", 1, -2, "Increases Assault Rifle damage by " + ((Enums.soldierDamageARMultipler-1)*100).ToString("f0") + "%.", false, 0, noRequisitePerk, 3, 10, 1, 120, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_53);

		Perk perk_54 = new Perk(54, "Lead Finger", 1, -2, "Unlocks a special SMG attack, which fires 4 times for 7AP.", false, 0, noRequisitePerk, 3, 7, 1, 70, noOnceOffBonus, string.Empty, 2);
		perkList.Add(perk_54);

		Perk perk_55 = new Perk(55, "Weak Spot", 1, -2, "All shots from a handgun for the next turn do 10% more damage, and bypass armour and other resistances.", false, 0, noRequisitePerk, 3, 8, 1, 80, noOnceOffBonus, string.Empty, 0, 2, 1);
		perkList.Add(perk_55);

		Perk perk_56 = new Perk(56, "Gunslinger", 1, -2, "+" + ((Enums.gunslingerDamageModifier-1)*100).ToString("f0") + "% Damage, +" + ((Enums.gunslingerCriticalModifier-1)*100).ToString("f0") + "% critical chance with handguns and SMGs.", false, 15, noRequisitePerk, 3, 10, 1, 120, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_56);

		Perk perk_57 = new Perk(57, "Firing Position", 1, -2, "Attacks with a precision rifle cost -1AP, if you have not moved during the current round.", false, 0, noRequisitePerk, 3, 8, 1, 80, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_57);

		Perk perk_58 = new Perk(58, "Sniper", 1, -2, "+" + ((Enums.sniperDamageModifier-1)*100).ToString("f0") + "% Damage, +" + ((Enums.sniperCriticalModifier-1)*100).ToString("f0") + "% critical chance with precision rifles, +10% chance to hit when targetting body parts.", false, 15, noRequisitePerk, 3, 10, 1, 120, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_58);

		Perk perk_59 = new Perk(59, "Destroyer", 0, -2, "+" + ((Enums.destroyerDamageModifier-1)*100).ToString("f0") + "% Damage, +" + ((Enums.destroyerCriticalModifier-1)*100).ToString("f0") + "% critical chance for unarmed attacks and close combat weapons.", false, 15, noRequisitePerk, 1, 10, 0, 120, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_59);

		Perk perk_60 = new Perk(60, "Buckshot Storm", 1, -2, "+" + ((Enums.buckshotStormDamageModifier-1)*100).ToString("f0") + "% Damage with shotguns.", false, 12, noRequisitePerk, 3, 10, 1, 120, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_60);

		Perk perk_61 = new Perk(61, "Fast Delivery", 5, -2, "Reduces AP cost of throwing by " + Enums.fastDeliveryThrowCostAPReduction + ".", false, 0, noRequisitePerk, noRequisiteStat, 0, 2, 70, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_61);

		Perk perk_62 = new Perk(62, "Ready For Action!", 4, -2, "Increases character AP and Max AP by 1.", false, 15, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_62);

		Perk perk_63 = new Perk(63, "Support Smoke", 7, -2, "Allows a smoke grenade to be deployed at no AP cost, every third turn, and +" + Enums.smokerCTHBonus + "% CTH when throwing smoke grenades.", false, 0, noRequisitePerk, 0, 7, 2, 30, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_63);

		Perk perk_64 = new Perk(64, "Fast Reload", 1, -2, "Reduces reload cost by " + Enums.fastReloadAPReduction + " AP.", false, 0, noRequisitePerk, 4, 6, 1, 50, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_64);

		Perk perk_65 = new Perk(65, "Know No Fear", 6, -2, "Allies are unaffected by enemies who cause fear. Enemies who inflict terror now inflict fear. Perk owner must be present in combat.", false, 0, noRequisitePerk, 2, 7, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_65);

		// The 28% cap is literal text and is not derived from
		// Enums.dontCrowdMePerEnemyDamageBonus, so it has to be kept in step by hand if that value
		// changes.
		Perk perk_66 = new Perk(66, "Don't Crowd Me", 0, -2, "Each adjacent enemy, excluding the first, increases close combat damage by " + Enums.dontCrowdMePerEnemyDamageBonus*100 + "%, to a maximum of 28%", false, 0, noRequisitePerk, 1, 7, 0, 60, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_66);

		Perk perk_67 = new Perk(67, "Court Martial", 6, -2, "Increases damage against enemy squad leader by " + (Enums.courtMartialVSLeaderDamage-1)*100 + "% and grants " + (Enums.courtMartialPostLeaderKODamage-1)*100 + "% damage bonus if this character incapacitates the enemy squad leader. Squad leaders are not present in all engagements.", false, 0, noRequisitePerk, 2, 7, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_67);

		Perk perk_68 = new Perk(68, "Momentum", 7, -2, "Gain " + Enums.momentumBaseAPGain +"AP when defeating an enemy and a " + Enums.momentumTwoAPChance + "% chance to gain an additional AP.", false, 5, noRequisitePerk, noRequisiteStat, 0, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_68);

		Perk perk_69 = new Perk(69, "Engineer", 7, -2, "This character crafts and repairs twice as quickly, and contributes as much as two workers when constructing facilities.", false, 0, noRequisitePerk, 0, 6, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_69);

		Perk perk_70 = new Perk(70, "Utility Belt", 7, -2, "Increases critical chance by " + Enums.critBonusPerUtilitySlot + "% for each utility slot, regardless of whether an item is equipped in it.", false, 0, noRequisitePerk, 0, 7, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_70);

		Perk perk_71 = new Perk(71, "Preventive Medicine", 2, -2, "This character's presence in combat reduces the amount of damage converted to Max HP damage from 25% to 15% for the entire team, keeping Max HP higher during combat and reducing healing time between missions.", false, 0, noRequisitePerk, 0, 7, 5, 65, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_71);

		Perk perk_72 = new Perk(72, "Ops Specialist", 7, -2, "Reduces the amount of time required to complete an operation by 40%. Should not be picked for Sam.", false, 0, noRequisitePerk, noRequisiteStat, 0, 8, 50, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_72);

		Perk perk_73 = new Perk(73, "Fan Out", 7, -2, "Increases tactical reposition range by " + Enums.fanOutExtraBypassTiles + " tiles for each team member. Does not stack.", false, 0, noRequisitePerk, 0, 6, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_73);

		// The (int) cast truncates: a multiplier of 0.155 gives 15.5, which is shown as "15".
		Perk perk_74 = new Perk(74, "Skull Cracker", 7, -2, "Increases the damage of close combat attacks targetting the head by " + (int)(Enums.skullCrackerDamageBonusMultiplayer * 100f) + "%" , false, 0, noRequisitePerk, 1, 6, 0, 50, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_74);

		Perk perk_75 = new Perk(75, "Linebacker", 7, -2, "Increases the chance of making interrupts and attacks of opportunity by " + Enums.linebackerAOOInteruptChanceBonus +"%", false, 0, noRequisitePerk, 1, 7, 0, 60, noOnceOffBonus, string.Empty, 0);
		perkList.Add(perk_75);

		Perk perk_76 = new Perk(76, "Perky", 7, -2, "Grants 2 perk points.", false, 0, noRequisitePerk, 0, 10, noRequisiteSkill, 0, noOnceOffBonus, string.Empty, 0);
		// Perk 76 is the last one added, so perkList.Count is 77 afterwards. That is the loop
		// bound GetAvailablePerks uses and the minimum length charPerkList needs.
		perkList.Add(perk_76);
	}


	/// <summary>
	/// The value is read straight from the stored Perk; the index must be valid or the List indexer
	/// throws.
	/// </summary>
	public int GetActivePerkCooldownTurns(int perkNumberIn)
	{
		return perkList[perkNumberIn].activePerkCooldownTurns;
	}

	/// <summary>
	/// Uses the same index rule as the cooldown getter.
	/// </summary>
	public int GetActivePerkAPCost(int perkNumberIn)
	{
		return perkList[perkNumberIn].activePerkAPCost;
	}

	public string GetPerkName(int perkNumberIn)
	{
		return perkList[perkNumberIn].perkName;
	}

	//this method takes a character container and a perk the player is attempting to unlock, and executes a one off bonus. 
	public void AddPerkPermanentOnceOffBonus(CharacterContainer charContainerIn, Perk perkToAddIn)
	{
		Debug.Log("PerkDataScript.AddPermanentOnceOffBonus. Method called. Perk number is " + perkToAddIn.perkNumber + " name: " + perkToAddIn.perkName);
		// The vector packs a reward as x = reward type, y = which stat or skill, and z = amount.
		Vector3 onceOffBonusVector = perkToAddIn.onceOffPerkBonusVector;

		//if the once off is -1 we don't need to run this
		if(onceOffBonusVector != new Vector3(-1,-1,-1))
		{
			
			// Components are truncated to int, so the packed values are expected to be whole
			// numbers. Unity's Vector3 inequality above compares approximately, so only vectors
			// very close to (-1,-1,-1) skip this block.
			int perkRewardType = (int)onceOffBonusVector.x;
			int perkRewardNumber = (int)onceOffBonusVector.y;
			int perkRewardAmount = (int)onceOffBonusVector.z;

			//0 is stat, 2 is skill, anything else is not handled yet.

			if(perkRewardType == 0)
			{
				//if the vector's got 6, it's an available stat points, not an actual stat
				if(perkRewardNumber == 6)
				{
					// Stat number 6 adds exactly one unspent point, whatever z holds; UPLIFT! uses
					// (0,6,1).
					charContainerIn.availableStatPoints++;
				}
				else
				{
					// Other stat numbers raise the base value by z: (0,2,3) would add 3 to
					// charStatsList[2].baseStatValue. This method does not touch finalStatValue
					// directly.
					charContainerIn.charStatsList[perkRewardNumber].baseStatValue += perkRewardAmount;
				}
				
			}
			else if(perkRewardType == 2)
			{
				// Type 2 adds z to the gainedSkillValue of skill y: (2,1,5) would add 5 to skill
				// 1.
				charContainerIn.charSkillList[perkRewardNumber].gainedSkillValue += perkRewardAmount;
			}
			else
			{
				// Type 1 and every other type only log a warning and leave the character
				// unchanged. This method never sets the perk's ownership flag; it only applies the
				// bonus.
				Debug.LogWarning("PerkDataScript.AddPerkPermanentOnceOffBonus. NO CODE IN PLACE FOR DERIVED STATS");
			}
		}


	}

}
