using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Exercises a per-frame coroutine. Start launches it once, while Update keeps logging every frame
/// alongside it.
/// </summary>
public class CoroutineTester : MonoBehaviour {

    //Whether the character has a melee weapon
    private bool hasMeleeWeapon;

	// Use this for initialization
	void Start () {
        GetPossibleOrdersForTurn();
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log("CoroutineTester.Update. Update Loop executing");
	}

    //Method to run things when it's the enemies turn
    private void GetPossibleOrdersForTurn()
    {
        GetPossibleOrdersBasedOnBehaviour();
    }

    //Method to kick off the coroutine based on the behaviour coroutine appropriate for the enemy character we're doing AI on
    private void GetPossibleOrdersBasedOnBehaviour()
    {
        //Determine what the character is equipped with, because that determines what they can do
        DetermineActionsBasedOnEquipment();

        if (hasMeleeWeapon)
        {
            StartCoroutine(GetOptionsForRangedBehaviour());
        }
    }

    //Method to determine what a character is equipped with.
    public void DetermineActionsBasedOnEquipment()
    {
        // Always set to true, so Start always launches the coroutine.
        hasMeleeWeapon = true;
    }

    //IEnumerator to get options based on ranged behaviour, one iteration per frame.
    IEnumerator GetOptionsForRangedBehaviour()
    {
        for (int i = 0; i < 50; i++)
        {
            Debug.Log("Coroutine.GetOptionsForRangedBehaviour. Iteration : " + i);
            // Returning null resumes the loop on the next frame, so the 50 iterations span 50
            // frames.
            yield return null;
        }
    }

    public void ScoreAndChooseMetaOrder()
    {

    }
}
