using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



//This class is used for manipulating the new UI elements for body part targetting
//When the user initiates this process during battle

public class BodyPartTargettingUIScript : MonoBehaviour
{

    /// <summary>
    /// Compared against currentAttackType as an int. Any value other than Ranged (1) takes the
    /// melee branch in HandleBodyPartSelection.
    /// </summary>
    public enum AttackType
    {
        Melee,  //0
        Ranged //1
    }

    /// <summary>
    /// These values index the four modifier and status lists below, so list entries must stay in
    /// this order: head, torso, arms, legs.
    /// </summary>
    public enum BodyParts
    {
        Head, //0
        Torso, //1
        Arms, //2
        Legs //3
    }


    //A reference to the Ui manager script, to access methods needed for this class
    public UIManagerScript uiManagerScript;

    //The main panel window during battle for body part selection
    public GameObject bodyPartTargettingPanel;

    //The text items displaying CTH and damage
    public Text cthText, damagePercentText, statusEffect;


    //whether the user is currently targetting a body part
    public bool isTargettingBodyPart;

    //The character script of the targetted enemy
    public CharacterMainScript targettedCharacterScript;

    //The off-cover position a new cover type move that the player has chosen, agains the person targetted
    public int selectedFullCoverMovePositionIn;

    //melee or ranged
    public int currentAttackType;


    //This session's CTH, to allow us to modify it with the percent bonuses and penalties for different body parts
    public int thisSessionCTH;


    //Liss to store the % modifiers for CTH and damage
    [SerializeField] List<float> bodyPartCTHModifiers = new List<float>() { 0.60f, 1.0f, 0.875f, 0.875f };
    /// <summary>
    /// Damage example: head 1.40 shows "Dam: 140%" and arms 0.85 shows "Dam: 85%". CTH example: a
    /// base of 80 on the head gives 80 × 0.60 = 48.
    /// </summary>
    [SerializeField] List<float> bodyPartDamageModifiers = new List<float>() { 1.40f, 1.0f, 0.85f, 0.85f };

    //The status effect that gets applied if one of these parts is hit - cyclic dependency means we must hardcode this
    //The integer is for Enums.statusEffectStrings array position
    [SerializeField] List<int> firearmBodyPartStatusEffects = new List<int>() { -1, -1, 14, 13 };
    /// <summary>
    /// -1 marks no status effect for head and torso, and the mouseover text never looks those
    /// entries up. The mouseover text always reads the firearm list, even during a melee attack.
    /// </summary>
    [SerializeField] List<int> meleeBodyPartStatusEffects = new List<int>() { -1, -1, 14, 13 };



    //This is to account for the sniper perk, which give a CTH increase to body part targetting
    public int sniperBodyPartCTHBonus;
    /// <summary>
    /// The same perk is kept in two forms. The bonus is whole points added to the displayed CTH,
    /// and the modifier is that value / 100 added to the multiplier sent with the attack. A bonus
    /// of 10 would show head CTH 48 + 10 = 58 and send 0.60 + 0.10 = 0.70.
    /// </summary>
    public float sniperBodyPartCTHModifier;



    //Method activates the body part targetting panel
    public void ActivateBodyPartPanel(int attackTypeIn, CharacterMainScript targettedCharacterScriptIn, CharacterMainScript attackingCharacterScriptIn, int selectedFullCoverMovePositionIn, int chanceToHitIn, int weaponTypeIn)
    {

        Debug.Log("BodyPartTargettingUIScript.ActivateBodyPartPanel. Method called. Full cover position is: " + selectedFullCoverMovePositionIn);

        isTargettingBodyPart = true;
        
        // Time stays frozen until DeactivateBodyPartPanel sets the scale back to 1. Coroutines
        // waiting on WaitForSeconds, such as bark timers, pause meanwhile.
        bodyPartTargettingPanel.SetActive(true);

        //Activate this sets the timescale to zero to freeze everything going on in game
        Time.timeScale = 0.0f;

        //Set the character this is being targetted
        targettedCharacterScript = targettedCharacterScriptIn;

        //Load in whether it is a melee ot ranged attack
        currentAttackType = attackTypeIn;



        //Sniper perk - reset this off and then set it if the weapon type is that of a 'sniper rifle', otherwise, it will remain off and we collect the standard body part modifiers
        sniperBodyPartCTHBonus = 0;
        // Both are reset on every open so a sniper bonus from an earlier attack never carries into
        // a non-sniper one.
        sniperBodyPartCTHModifier = 0;
        if(weaponTypeIn == (int)Enums.weaponTypeEnum.SniperRifle == true && attackingCharacterScriptIn.charContainer.charPerkList[(int)Enums.PerkIndexes.Sniper] == true)
        {
            sniperBodyPartCTHBonus = Enums.sniperBodyPartBonus;
            // The 100f divisor forces float division; integer division would give 0 for any bonus
            // under 100.
            sniperBodyPartCTHModifier = Enums.sniperBodyPartBonus / 100f;

            Debug.Log("BodyPartTargettingUIScript.ActivateBodyPartPanel. Sniper bonus applies");
        }

        
        //Capture the chance to hit value of the enemy so we can modify it with body part CTH penalites/bonuses
        thisSessionCTH = chanceToHitIn;


        // Must come after thisSessionCTH is assigned, since the defaults show that value
        // unmodified and clamped.
        SetDefaultValues();

    }



    //Method to deactivate the body part targetting panel
    public void DeactivateBodyPartPanel(bool enablePlayerInputInstantly = false)
    {

        Debug.Log("BodyPartTargettingUIScript.DeactivateBodyPartPanel. Method called.");

        isTargettingBodyPart = false;


        bodyPartTargettingPanel.SetActive(false);

        //Reset the time scale back to normal
        Time.timeScale = 1.0f;


        // Callers passing false must re-enable input themselves. The overwatch path leaves it to
        // the attack of opportunity.
        if(enablePlayerInputInstantly == true)
        {
            //Enable player input again
            uiManagerScript.battleControlScript.EnablePlayerInput();


            uiManagerScript.battleControlScript.canEndTurn = true;
        }




    }


    

    //Method to handle the callback from the mouse being hovered over the different zones when deciding what body part to target
    public void HandleBodyPartMouseOver(int positionOfBodyPartIn)
    {

        // positionOfBodyPartIn must be 0 to 3 (a BodyParts value); anything else throws on the
        // list lookups.
        Debug.Log("BodyPartTargettingUIScript.HandleBodyPartMouseOver. Method called. Body part is: " + positionOfBodyPartIn);


        //Set the damage text, only affected by the body part we are hovering over, not the attack type
        damagePercentText.text = "Dam: " + Mathf.CeilToInt(bodyPartDamageModifiers[positionOfBodyPartIn] * 100) + "%";



        //CTH Calculations will be effected by the status of the attack (melee/ranged)
        //Also cannot set the status effect child text for the 'head' position, as it doesn't have one
        if (positionOfBodyPartIn == (int)BodyParts.Head)
        {
            // The int cast truncates before the sniper bonus is added, then the total is clamped
            // to 5–95.
            cthText.text = "CTH: " + ReturnClampedCTHValue((int)(thisSessionCTH * bodyPartCTHModifiers[positionOfBodyPartIn]) + sniperBodyPartCTHBonus) + "%";

            statusEffect.text = "No Effect";
        }
        else if(positionOfBodyPartIn == (int)BodyParts.Torso)
        {
            // Torso ignores the sniper bonus.
            cthText.text = "CTH: " + ReturnClampedCTHValue((int)(thisSessionCTH * bodyPartCTHModifiers[positionOfBodyPartIn])) + "%";

            statusEffect.text = "Armour Damage";

        }
        else
        {
            // Arms and legs: a base of 80 gives (int)(80 × 0.875) = 70, plus any sniper bonus.
            cthText.text = "CTH: " + ReturnClampedCTHValue((int)(thisSessionCTH * bodyPartCTHModifiers[positionOfBodyPartIn]) + sniperBodyPartCTHBonus) + "%";

            //Set the status effect based on the array we have defined within this script
            statusEffect.text = Enums.statusEffectStrings[firearmBodyPartStatusEffects[positionOfBodyPartIn]];

        }

        

    }

    //This method sets the default, starting values on the UI elements
    public void SetDefaultValues()
    {
        //We use the 'default' state of the CTH slot, since we assume the user will always start this process while hovering over head

        cthText.text = "CTH: " + ReturnClampedCTHValue(thisSessionCTH) + "%";
        damagePercentText.text = "Damage: 100%";
        statusEffect.text = "Effect: None";
    }




    //Method invoked when the user clicks on a body part to select it - it intiates the attack on this special attack mode
    public void HandleBodyPartSelection(int positionOfBodyPartIn)
    {

        Debug.Log("BodyPartTargettingUIScript.HandleBodyPartSelection. Body Part position: " + positionOfBodyPartIn);


        //Handle it if this is being selected during a ranged attack
        if(currentAttackType == (int)AttackType.Ranged)
        {
            //Disable all user input including the buttons_back and skip firing cutscene
            uiManagerScript.battleControlScript.DisablePlayerInput();

            // Input is disabled and then locked before the overwatch check, so no mouseover can
            // interfere while the attack animation plays.
            Debug.Log("BodyPartTargettingUIScript. Targetting body part. LOCKING INPUT to prevent mouseover interfering with animation");
            //Lock input from the user altogether
            uiManagerScript.battleControlScript.LockUserInput();



            //Raycast down to see if this is in LOS of any character on the enemy team who is conscious and in overwatch mode
            if(uiManagerScript.battleControlScript.overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(uiManagerScript.battleControlScript.currentCharacterScript) > 0)
            {
                // A result above zero routes the attack through the overwatch manager. The attack
                // data is handed over before the panel closes and before the queued attack starts
                // half a second later.
                Debug.Log("BodyPartTargettingUIScript.HandleBodyPartSelection. Attack of opportunity triggered");


                //Create a new ranged object, to hold all the information that is necessary to run this attack on the reactor
                AooTargettedRangedAttackData aooTargettedRangedAttackDataOBJ = new AooTargettedRangedAttackData(targettedCharacterScript, 
                                                                               (bodyPartCTHModifiers[positionOfBodyPartIn] + sniperBodyPartCTHModifier),
                                                                                 bodyPartDamageModifiers[positionOfBodyPartIn], firearmBodyPartStatusEffects[positionOfBodyPartIn]);
                //Pass this ranged object to the overwatch manager
                uiManagerScript.battleControlScript.overwatchManager.PassRangedTargettedVsEnemy(aooTargettedRangedAttackDataOBJ);


                //Deactivate the window for targetting body parts, but prevent the enabling of player input, this happens in the overwatch counter
                DeactivateBodyPartPanel(false);


                //Start the coroutine to commence the attack on the overwatcher
                StartCoroutine(uiManagerScript.battleControlScript.overwatchManager.StartNextAttackOfOpportunity(0.5f, (int)OverwatchManager.aooTypeEnum.rangedTargettedAttackVersusEnemy));

            }
            else
            {

                //Play the aiming animation, although don't go back to aiming cover on enable (0.0f), as this is an attack of opportunity
                //Above call included in the below method
                uiManagerScript.battleControlScript.currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0.0f);


                //Trigger a ranged attack for this particular body part modifier
                //Include a reference to the character script of the target, as it must be stored in order to do the relevant face to unit logic later
                //Include the CTH modifier for whatever body part we chose, with the Sniper percentage bonus included where it is applicable
                //Include the damage modifier for whatever body part we chose - if a miss occurs because of this, we must reset the modifier to default 0
                //Include the index of the status effect for the given body part we are selecting (only for firearms)
                uiManagerScript.battleControlScript.HandleBodyPartTargettedRangedAttack(targettedCharacterScript, 
                    (bodyPartCTHModifiers[positionOfBodyPartIn] + sniperBodyPartCTHModifier),
                    bodyPartDamageModifiers[positionOfBodyPartIn], firearmBodyPartStatusEffects[positionOfBodyPartIn], 
                    false);
            }

        }
        else
        {
            //The reason we don't need to implement 'passmeleeaoodata' here is because the movement of the character being attacked is
            // co-routined at 1.0 second and the animation in the AOO manager is only 0.5, meaning the moves are synchronised.

            //If they are not focused on a character charater script (melee), pass the char script to the back in battle control
            //Include the CTH based on the body part modifier
            //Include the damage based on the body part modifier
            //Include the index of the status effect based on what body part we chose
            //Include the face to unit status based on whether we were over cover or not

            //Run the method to determine of this is a diagonal melee attack or not, and pass the result to the method below
            bool diagonalMeleeAttack = uiManagerScript.battleControlScript.IsDiagonalAttackClippingCover(uiManagerScript.battleControlScript.currentCharacterScript.currentTilePosition, targettedCharacterScript.currentTilePosition);


            // Melee sends the plain CTH multiplier without the sniper modifier, and takes its
            // status effect from the melee list.
            uiManagerScript.battleControlScript.HandleBodyPartTargettedMeleeAttack(targettedCharacterScript, 
                bodyPartCTHModifiers[positionOfBodyPartIn], bodyPartDamageModifiers[positionOfBodyPartIn], meleeBodyPartStatusEffects[positionOfBodyPartIn], 
                diagonalMeleeAttack);
        }

        //Set bool to false
        isTargettingBodyPart = false;

    }




    //This method clamps the CTH output value to be between 5-95
    public int ReturnClampedCTHValue(int valueToClampIn)
    {
        // Displayed CTH is kept within 5–95: 120 shows 95, and 2 or any negative value shows 5.
        if(valueToClampIn > 95)
        {
            valueToClampIn = 95;
        }
        if(valueToClampIn < 5)
        {
            valueToClampIn = 5;
        }

        return valueToClampIn;
    }



}
