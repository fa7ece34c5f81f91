using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//This script determines whether a character will have IK used (i.e. hand positioning on their target) when aiming their weapon at their target - it also sets the type of weapon these IK parameters are applied within
public class IKScript : MonoBehaviour
{
    public CharacterMainScript characterMainScript;
    public Animator animator;

    public bool isIncrementingIK = false;
    public bool isDecrementingIK = false;
    public bool isIKEnabled = false;
    public bool blockIKChange = false;
    public float timeUntilBlockLifted = 0;
    public bool hasUncompletedIKRequest;
    public Transform currentLeftHandIKPos;
    public Transform twoHandMeleeLeftHandPos1;
    public Transform twoHandRangedLeftHandPos1;
    public Transform oneHandRangedLeftHandPos1;
    public List<Transform> leftHandPositions;

    public float LHandWeight = 1f;
    public float LHandRotation = 0.5f;
    public float desiredHandRotation = 0.5f;
    public float desiredHandWeight = 1f;

    // Start is called before the first frame update
    void Start()
    {
        // The parent object must carry CharacterMainScript. A root object has no parent, so this
        // throws.
        characterMainScript = gameObject.transform.parent.GetComponent<CharacterMainScript>();
        isIKEnabled = false;
        LHandWeight = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // If both flags are set, ramping up wins.
        if (isIncrementingIK)
        {
            IncrementIK();
        }
        else if (isDecrementingIK)
        {
            DecrementIK();
        }
    }

    //Built-In Unity function used to adjust the IK position (only if the nessecary IK configuration is set up in the character Animation Controller)
    private void OnAnimatorIK(int layerIndex)
    {
        //If IK enabled for a character (i.e. not loading weapon, aiming with a one-handed firearm, etc
        if (isIKEnabled == true)
        {
            //Set left hand position and rotation
            animator.SetIKPosition(AvatarIKGoal.LeftHand, currentLeftHandIKPos.position);
            animator.SetIKRotation(AvatarIKGoal.LeftHand, currentLeftHandIKPos.rotation);

            //Enable IK
            animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, LHandWeight);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, LHandRotation);

        }
        else //IK is disabled
        {
            // Zeroing the weights here leaves LHandWeight untouched, so re-enabling IK resumes
            // from the stored value.
            animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 0);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 0);
            animator.SetLookAtWeight(0);
        }
    }

    //This function is called frequently, for instance when loading a new scene, or when the animation state of the character changes (i.e. between their regular idle state and aiming state)
    public void SetCurrentIKPosition(int currentIKPosIn)
    {
        // A value of -1 keeps the current position. Other values index leftHandPositions, which
        // AddIKPositionsToList must have filled: 0 is two-hand melee, 1 is two-hand ranged and 2
        // is one-hand ranged.
        if (currentIKPosIn != -1)
        {
            currentLeftHandIKPos = leftHandPositions[currentIKPosIn];
        }
    }

    //We want to add the transforms in the inspector rather than to creste a complex public list of transforms
    public void AddIKPositionsToList()
    {
        leftHandPositions = new List<Transform>();
        leftHandPositions.Add(twoHandMeleeLeftHandPos1);
        leftHandPositions.Add(twoHandRangedLeftHandPos1);
        leftHandPositions.Add(oneHandRangedLeftHandPos1);
    }

    //This is usually called to trigger a delay to make sure the animation has properly transitioned before enabling IK
    public void DetermineIfEnableIKAfterMeleeAttack(int itemAnimationTypeIn, float timeUntilInvokeIn, bool canOverrideIKBlockIn)
    {
        Debug.Log("IKScript.DetermineIfEnableIK. Item animation type is: " + itemAnimationTypeIn);
        //Two Hand Ranged OR Two Hand Melee
        if (itemAnimationTypeIn == 3 || itemAnimationTypeIn == 5)
        {
            // A zero delay enables IK in this frame instead of going through Invoke.
            if (timeUntilInvokeIn == 0)
            {
                EnableIK();
            }
            else
            {
                InvokeEnableIK(timeUntilInvokeIn);
            }
        }
    }

    //This is called each time the leaderAction is called
    public void HandleIKStateForPostureAndWeapon(int itemAnimationTypeIn, float delayIn, bool incrementIKIn)
    {
        // Cover level and melee state are read now and passed in. The ranged coroutines read
        // isAiming again after the delay.
        int animationCoverLevel = animator.GetInteger("coverLevel");
        bool isAiming = animator.GetBool("isAiming"); ;
        bool underMeleeAttack = animator.GetBool("underMeleeAttack");

        //Note that this function is called both in the same frame as the animation is being set in the animation controller. Hence, the delay is used to allow the function to "catch up", which then accurately reads the animation data set in the animator 

        //If a character has a one-handed ranged item
        if (itemAnimationTypeIn == 4)
        {
            // This coroutine takes the delay as its first argument, while the other two take it
            // last.
            StartCoroutine(HandleOneHandRangedIK(delayIn, underMeleeAttack, animationCoverLevel, incrementIKIn));
        }
        //Two hand ranged weapon
        else if (itemAnimationTypeIn == 5)
        {
            StartCoroutine(HandleTwoHandRangedIK(animationCoverLevel, underMeleeAttack, delayIn));
        }
        //Two hand melee weapon
        else if (itemAnimationTypeIn == 3)
        {
            StartCoroutine(HandleTwoHandMeleeIK(animationCoverLevel, underMeleeAttack, delayIn));
        }
        //One hand melee weapon
        else if (itemAnimationTypeIn == 2)
        {
            HandleOneHandMeleeIK();
        }
    }

    #region Conditions For Enabling / Disabling IK
    private IEnumerator HandleOneHandRangedIK(float delayIn, bool underMeleeAttack, int animationCoverLevel, bool incrementalIKIn)
    {
        yield return new WaitForSeconds(delayIn);

        bool isAiming = animator.GetBool("isAiming");

        //Standing or Crouching not under melee attack
        if (animationCoverLevel == 0 || animationCoverLevel == 2 || (animationCoverLevel == 1 && underMeleeAttack))
        {
            if (isAiming == true)
            {
                InvokeStartIncrementingIK(0);
            }
            else
            {
                InvokeStartDecrementingIK(0);
            }
        }
        //behind medium cover
        else if (animationCoverLevel == 1)
        {
            InvokeStartIncrementingIK(0);
        }
    }

    /// <summary>
    /// hasAdjacentOpponent receives the caller's underMeleeAttack value.
    /// </summary>
    private IEnumerator HandleTwoHandRangedIK(int animationCoverLevel, bool hasAdjacentOpponent, float delayIn)
    {
        yield return new WaitForSeconds(delayIn);

        bool isAiming = animator.GetBool("isAiming");

        //If a character cannot fire a ranged weapon...
        if (characterMainScript.isCombatCapable == false)
        {
            DisableIK();
        }
        //Standing or Crouching and not under melee attack
        else if (animationCoverLevel == 0 || animationCoverLevel == 2 || (animationCoverLevel == 1 && hasAdjacentOpponent))
        {
            // Here aiming ramps IK down and not aiming ramps it up, which is the reverse of the
            // one-handed case.
            if (isAiming == true)
            {
                InvokeStartDecrementingIK(0);
            }
            else
            {
                InvokeStartIncrementingIK(0);
            }
        }
        //Behind medium cover
        else
        {
            InvokeStartDecrementingIK(0);
        }
    }

    private IEnumerator HandleTwoHandMeleeIK(int animationCoverLevel, bool hasAdjacentOpponent, float delayIn)
    {
        yield return new WaitForSeconds(delayIn);

        //If a character cannot fire a ranged weapon...
        if (characterMainScript.isCombatCapable == false)
        {
            DisableIK();
        }
        //Standing 
        else if (animationCoverLevel == 0)
        {
            EnableIK();
        }
        //Behind medium cover and not under melee attack
        else if (animationCoverLevel == 1 && hasAdjacentOpponent == false)
        {
            DisableIK();
        }
        //Behind medium cover AND under melee attack
        else if (animationCoverLevel == 1 && hasAdjacentOpponent == true)
        {
            EnableIK();
        }
        //Crouching
        else if (animationCoverLevel == 2)
        {
            // A cover level outside 0 to 2 leaves the IK state unchanged.
            EnableIK();
        }
    }

    public void HandleOneHandMeleeIK()
    {
        DisableIK();
    }
    #endregion

    #region Background IK Functions

    public void EnableIK()
    {
        isIKEnabled = true;
    }

    public void InvokeStartIncrementingIK(float delayIn)
    {
        // Invoke looks the method up by name, so renaming StartIncrementingIK breaks this without
        // a compile error.
        Invoke("StartIncrementingIK", delayIn);
    }

    //This function will enable IK at the end of the process
    public void StartIncrementingIK()
    {
        // IK is switched on at the start of the ramp, so OnAnimatorIK applies the rising weight
        // from the first frame.
        EnableIK();
        isIncrementingIK = true;
        isDecrementingIK = false;
    }

    //This slowly increases the amount of IK applied to the character each frame, to make for a smooth transition of changing the hands' position
    public void IncrementIK()
    {
        // Weight rises by 1 per second and rotation by 0.5 per second. Starting from 0, the weight
        // reaches 1 after one second, when rotation is 0.5, and both are then snapped to their
        // targets.
        LHandWeight += (Time.deltaTime * 1);
        LHandRotation += (Time.deltaTime * 0.5f);

        if (LHandWeight >= desiredHandWeight)
        {
            LHandWeight = desiredHandWeight;
            LHandRotation = desiredHandRotation;
            isIncrementingIK = false;
        }
    }

    public void InvokeStartDecrementingIK(float delayIn)
    {
        Invoke("StartDecrementingIK", delayIn);
    }

    public void StartDecrementingIK()
    {
        // Clearing the increment flag is needed because Update prefers it over decrementing.
        isIncrementingIK = false;
        isDecrementingIK = true;
    }

    public void DecrementIK()
    {
        // The weight falls four times faster than it rises. From 1 it reaches 0 after 0.25 s, as
        // does rotation from 0.5. isIKEnabled stays true, and only the weights drop.
        LHandWeight -= (Time.deltaTime * 4);
        LHandRotation -= (Time.deltaTime * 2);

        if (LHandWeight <= 0)
        {
            LHandWeight = 0;
            LHandRotation = 0;
            isDecrementingIK = false;
        }
    }

    public void DisableIK()
    {
        isIKEnabled = false;
    }

    public void OverideEnableIK()
    {
    }

    public void InvokeEnableIK(float timeUntilInvoke)
    {
        Debug.Log("IKScript.InvokeEnableIK. Time until invoke: " + timeUntilInvoke);
        Invoke("EnableIK", timeUntilInvoke);
    }

    public void InvokeDisableIK(float timeUntilInvoke)
    {
        Debug.Log("IKScript.InvokeDisableIK. Time until invoke: " + timeUntilInvoke);
        Invoke("DisableIK", timeUntilInvoke);
    }

    public void BlockIKChange(float durationOfBlock)
    {
        // This stores an absolute time. For example, Time.time 10 with a duration of 2 gives 12.
        timeUntilBlockLifted = Time.time + durationOfBlock;
        blockIKChange = true;
    }
    #endregion
}
