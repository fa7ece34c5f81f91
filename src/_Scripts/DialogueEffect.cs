using UnityEngine;

/// <summary>
/// Describes one dialogue outcome. Which fields matter depends on effectType. Each constructor
/// fills the fields its cases read and sets the others to -1 (IDs) or 0 (amounts).
/// </summary>
public class DialogueEffect {

	public bool effectsCriminalTeam;
	/// <summary>
	/// 0 = status effect,
	/// 1 = damage,
	/// 2 = scope check, checks whether the enemy team can see the lugger team, if not it sets the enemy team turn speed to 100 (immediately acts)
	/// 3 = behaiour change, eg making the unscrupulous georgie move to blitz the lugger team and ignore the chance to bribe
	/// 4 = game overlord tells player how much work they've gotten done today (also called "tasks" in some situations
	/// 5 = adds number to the enemy team size count (eg, in the case of the explosives alarm scene, the paralysis gas and alarm scene requires that two engineers are spooked after player force into alarm zone, so they will run to one of the two security panels and cause an alarm if the player doesn't reach the secperanel in time). Enemy ID represents the number to be added to the enemy team (range).
	/// 6 First effect in the stockroom, to add a substantial threat increase without the player seeing it (otherwise, it seems unsurprising
	/// when the georgie calls another gorilla... if another unit suddenly shows up without the player seeing the phone though, it seems like
	/// an intentional surprise attack.)
	/// 7 Get rid of the door blocks that prevent the enemy from causing an alarm.
	/// 8 Arming the stockroom door (currently interactable). Will poison/paralyse the unit that triggered it.
	/// 9 Damages the set amount and kills if turn is used with lethality - damage is used (lethal conditions counted
	/// by the handler).
	/// 10 Effect that damages the whole fireteam by a set amount (used in the alarm scene).
	/// 11 Alarm Siren effect (automatically a single enemy effect on specific enemy).
	/// 12 Set destination for dialogue unit (used to set high-alert location for the blitzing gorilla).
	/// 13 Set the enemy team turn speed based on speed of slowest unit. Then killlls the
	/// slowest unit after the action is concluded.
	/// 14 Applies status effect to nearest enemy unit to dialogue unit.
	/// 15 Kills all ammo bags (display the missing ammo bags GUI element) and sets the inventory to show an empty reserve ammo bag.
	/// 16 Damages all enemy units and pushes them to activate any pressure tiles. This is an instantaneous effect, so will not map on to 
	/// the dialogue intelligent agent module.
	/// 17 Belt priorities.
	/// 18 Turn off lockdown (Calls one of the operator events - disables lockdown and causes the station manager to say that the dinamo team
	/// breaking the lockdown is all taken care of).
	/// 19 Iterates the turn counter (the time effect).
	/// 20 Door is powered (cannot enter the medical scene when ordered not to).
	/// 26 Disable east door (so the player can't leave the meeting the same was as they came in).
	/// 22 Damage enemy unit but still exhaust move.
	/// 28 Sets the explosives containers on the forward two thirds of the lab AND
	/// the exterior tiles to unoccupiable by enemies, so that they will setup a
	/// defensive area (this should protect the player from most attacks but may put the
	/// enemy team at risk if they crowd too close to an explosive container).
	/// </summary>
	public int effectType;
	public int statusEffectNumber; // The ID is 0 = inactive, 1 = dazed, 2 = dampened, 3 = blinking, 4 = feint, 5 = init
	public bool applyEffectToSingleCharacter;
	/// <summary>
	/// For some effect types this holds a count rather than an enemy index, for example the number
	/// added to the enemy team for type 5.
	/// </summary>
	public int numberEnemiesAffectedOrID; //I.e. which enemy is affected. e.g. if there are 3 tiles the result
	//may require checking if all 3 have requiste #
	
	public float damageAmount; // The amount of damage this dialogue effect causes.

	public int repositionTileBonus; // used to record how many positions the dialogue unit must move after the dialogue window is closed.
	public int forcedContractorBehaviourID;

	public bool makeTilesWalkable;

	/// <summary>
	/// effectType -1 matches none of the listed types, so this object does nothing until its fields
	/// are set.
	/// </summary>
	public DialogueEffect(){
		effectsCriminalTeam = true;
		effectType = -1;
		statusEffectNumber = -1;
		applyEffectToSingleCharacter = true;
		numberEnemiesAffectedOrID = -1; //ie which enemy is affected. e.g. if there are 3 tiles the result may require checking if all 3 have requiste #
		damageAmount = 0;
		repositionTileBonus = 0;
		forcedContractorBehaviourID = -1;
		makeTilesWalkable = false;
	}
	
	/// <summary>
	/// Handles only types 0, 1, 12, 14 and 15. In those branches statusEffectNumberIn and
	/// numberAffectedOrIdIn are reused for whatever that case needs.
	/// </summary>
	public DialogueEffect(bool effectsCriminalTeamIn, bool applyEffectToSingleEnemyIn, 
	                      int effectTypeIn = 0, int statusEffectNumberIn = 0, int numberAffectedOrIdIn = -1){ // Used for the status effect case (type = 0)
		
		if (effectTypeIn == 0){ // No longer used as status effect events can be applied by the following constructor.
			effectsCriminalTeam = effectsCriminalTeamIn;
			effectType = effectTypeIn;
			statusEffectNumber = statusEffectNumberIn;
			applyEffectToSingleCharacter = applyEffectToSingleEnemyIn;
			numberEnemiesAffectedOrID = numberAffectedOrIdIn; //ie which enemy is affected. e.g. if there are 3 tiles the result may require checking if all 3 have requiste #
			
			damageAmount = 0;
			repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
			makeTilesWalkable = false;
		} else if (effectTypeIn == 1){ // Damage case
			effectsCriminalTeam = effectsCriminalTeamIn;
			effectType = effectTypeIn;
			// For damage, the status-effect argument carries the amount, so passing 15 gives
			// damageAmount 15.0. statusEffectNumber is then set to -1.
			damageAmount = statusEffectNumberIn;
			applyEffectToSingleCharacter = applyEffectToSingleEnemyIn;
			numberEnemiesAffectedOrID = numberAffectedOrIdIn;
			repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
			statusEffectNumber = -1;
			makeTilesWalkable = false;

			Debug.Log ("DialogueEffect.Constructor. Damage effect. Amount of Damage = " + damageAmount);
		} else if (effectTypeIn == 12){ // Set destination 
			effectsCriminalTeam = effectsCriminalTeamIn;
			effectType = effectTypeIn;
			applyEffectToSingleCharacter = applyEffectToSingleEnemyIn;
			statusEffectNumber = statusEffectNumberIn;
			numberEnemiesAffectedOrID = numberAffectedOrIdIn;
			repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
			makeTilesWalkable = false;
			damageAmount = 0;
		} else if (effectTypeIn == 14){ // apply status effect to nearest enemy
			effectsCriminalTeam = effectsCriminalTeamIn;
			effectType = effectTypeIn;
			applyEffectToSingleCharacter = applyEffectToSingleEnemyIn;
			numberEnemiesAffectedOrID = numberAffectedOrIdIn;
			statusEffectNumber = statusEffectNumberIn;repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
			makeTilesWalkable = false;
			damageAmount = 0;
		} else if (effectTypeIn == 15){ // Kill all ammo bags
			effectsCriminalTeam = effectsCriminalTeamIn;
			effectType = effectTypeIn;
			applyEffectToSingleCharacter = applyEffectToSingleEnemyIn;
			numberEnemiesAffectedOrID = numberAffectedOrIdIn;
			statusEffectNumber = statusEffectNumberIn;
			repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
			makeTilesWalkable = false;
			damageAmount = 0;
		}
	}
	
	/// <summary>
	/// Always targets the non-criminal side, because effectsCriminalTeam is forced to false.
	/// </summary>
	public DialogueEffect(bool effectsSingleTargetIn, int effectTypeIn, int numberAffectedOrIdIn){ // Used for the alert case (type = 4)
		
		effectType = effectTypeIn;
		applyEffectToSingleCharacter = effectsSingleTargetIn;
		numberEnemiesAffectedOrID = numberAffectedOrIdIn;
		
		effectsCriminalTeam = false;
		damageAmount = 0;
		repositionTileBonus = 0;
		forcedContractorBehaviourID = -1;
		statusEffectNumber = -1;
		makeTilesWalkable = false;
	}

	/// <summary>
	/// Applies to no single character and to no enemy index.
	/// </summary>
	public DialogueEffect(bool makeTilesWalkableIn, int effectTypeIn){ // Used for the make tiles walkable case (type = 7)
		
		effectType = effectTypeIn;
		makeTilesWalkable = makeTilesWalkableIn;
		applyEffectToSingleCharacter = false;
		numberEnemiesAffectedOrID = -1;
		
		effectsCriminalTeam = false;
		damageAmount = 0;
		repositionTileBonus = 0;
		forcedContractorBehaviourID = -1;
		statusEffectNumber = -1;
	}
	
	/// <summary>
	/// The second argument is read differently per type: reposition count (2, 32), behaviour ID
	/// (3), enemy count or ID (5, 18, 22), damage (9, 10, 11, 16), or a general value kept in
	/// forcedContractorBehaviourID (17, 19, 20, 21, 26, 27, 28).
	/// </summary>
	public DialogueEffect(int effectTypeIn, int repositionTileBonusOrForcedContractorBehaviourIDIn){
		
		effectType = effectTypeIn;
		effectsCriminalTeam = false;
		damageAmount = 0;
		applyEffectToSingleCharacter = false;
		numberEnemiesAffectedOrID = -1;
		statusEffectNumber = -1;
		makeTilesWalkable = false;
		
		// repositionTileBonus is set only in the 2 and 32 branches.
		if (effectType == 2){ // reposition case
			repositionTileBonus = repositionTileBonusOrForcedContractorBehaviourIDIn;
			forcedContractorBehaviourID = -1;
		} else if (effectType == 32){ // reposition the georgie after the ladder roof event
			repositionTileBonus = repositionTileBonusOrForcedContractorBehaviourIDIn;
		} else if (effectType == 3){ // behaviour change case
			repositionTileBonus = 0;
			forcedContractorBehaviourID = repositionTileBonusOrForcedContractorBehaviourIDIn;
		} else if (effectType == 5){ // add to enemy reaction group (alarm case)
			repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
			// The value is the number of units added to the enemy team, as described under type 5
			// in the summary.
			numberEnemiesAffectedOrID = repositionTileBonusOrForcedContractorBehaviourIDIn;
		} else if (effectType == 18){ // Turn off lockdown
			repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
			numberEnemiesAffectedOrID = repositionTileBonusOrForcedContractorBehaviourIDIn;
		} else if (effectType == 22){ // Damage enemy but still exhaust move.
			repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
			numberEnemiesAffectedOrID = repositionTileBonusOrForcedContractorBehaviourIDIn;
		} else if (effectType == 6){ // Add number to enemy reaction group (not alarm case).
			repositionTileBonus = 0;
			forcedContractorBehaviourID = -1;
		} else if (effectType == 9){ //Kill enemy with lethality
			// The int argument is converted to float, so damage set through this constructor is
			// always a whole number.
			damageAmount = repositionTileBonusOrForcedContractorBehaviourIDIn;
			forcedContractorBehaviourID = -1;
		} else if (effectType == 10){ // Damage fireteam with lethality
			damageAmount = repositionTileBonusOrForcedContractorBehaviourIDIn;
			forcedContractorBehaviourID = -1;
		} else if (effectType == 11){ // Alarm siren effect (single unit).
			damageAmount = repositionTileBonusOrForcedContractorBehaviourIDIn;
			forcedContractorBehaviourID = -1;
		} else if (effectType == 16){ // Damage All Enemies and trigger pressure plates.
			damageAmount = repositionTileBonusOrForcedContractorBehaviourIDIn;
			forcedContractorBehaviourID = -1;
		} else if (effectType == 17){ // Belt Priorities
			forcedContractorBehaviourID = repositionTileBonusOrForcedContractorBehaviourIDIn;
			damageAmount = 0;
		} else if (effectType == 19){ // Turn counter test
			Debug.Log ("DialogueEffect. Pass Time effect: TIme is: " + repositionTileBonusOrForcedContractorBehaviourIDIn);
			// For the time effect, the number of turns to pass is stored in
			// forcedContractorBehaviourID.
			forcedContractorBehaviourID = repositionTileBonusOrForcedContractorBehaviourIDIn;
			damageAmount = 0;
		} else if (effectType == 20){ // door is powered effect
			forcedContractorBehaviourID = repositionTileBonusOrForcedContractorBehaviourIDIn;
			damageAmount = 0;
		} else if (effectType == 26){ // Disable east door
			forcedContractorBehaviourID = repositionTileBonusOrForcedContractorBehaviourIDIn;
			damageAmount = 0;
		} else if (effectType == 27){ // Lab lockdown after leaving meeting.
			forcedContractorBehaviourID = repositionTileBonusOrForcedContractorBehaviourIDIn;
			damageAmount = 0;
		} else if (effectType == 21){ // Create oil spill
			forcedContractorBehaviourID = repositionTileBonusOrForcedContractorBehaviourIDIn;
			damageAmount = 0;
		} else if (effectType == 28){ // Disable the explosives containers, so they can't be occupied (see summary).
			forcedContractorBehaviourID = repositionTileBonusOrForcedContractorBehaviourIDIn;
			damageAmount = 0;
		}
	}

	/// <summary>
	/// Reuses fields: statusEffectNumber holds the skill ID and numberEnemiesAffectedOrID holds the
	/// skill amount.
	/// </summary>
	public DialogueEffect(int effectTypeIn, int skillIdIn, int skillAmountIn){
	
		effectType = effectTypeIn;
		statusEffectNumber = skillIdIn;
		numberEnemiesAffectedOrID = skillAmountIn;
		effectsCriminalTeam = false;
		damageAmount = 0;
		applyEffectToSingleCharacter = false;
		makeTilesWalkable = false;
		repositionTileBonus = 0;
		forcedContractorBehaviourID = -1;

	}
}
