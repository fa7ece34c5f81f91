/*
 * Creates on-screen notifications from prefabs, either at once, after a delay, or as a single
 * combat message that blocks others while it exists. It also switches each deployment outcome text
 * on or off together with its animator. General notifications wait 5 s before a 1 s fade, and
 * combat ones wait 2 s before a 0.5 s fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NotificationManager : MonoBehaviour
{

    public GameObject notificationPrefab;
    public Transform notificationParentPanel;

    public GameObject combatNotificationPrefab;
    public Transform combatNotificationParentPanel;

    /// <summary>
    /// The combat notification on screen; while it is non-null, InstantiateCombatNotification
    /// creates nothing.
    /// </summary>
    public GameObject activeCombatNotification;

    public GameObject deploymentSuccessfulText;
    public GameObject deploymentAmbushedText;

    public Animator deploymentSuccessAnimator;
    public Animator deploymentAmbushAnimator;

    /// <summary>
    /// Mirrors the ambush animator's state so DisableDeploymentOutcomeText switches off only what
    /// is on.
    /// </summary>
    public bool ambushAnimatorActive;
    public bool deploymentSuccessAnimatorActive;

    public GameObject targettedActivatedAbilityText;

    public Sprite testSprite;
    public Sprite inventorySprite;
    public Sprite cashSprite;
    
    public List<Sprite> gangInfoSprites;

    public Sprite cudaSprite;

    /// <summary>
    /// Must be started with StartCoroutine. After the delay it builds the same notification as
    /// InstantiateNotification.
    /// </summary>
    public IEnumerator DelayedInstantiateNotification(float delayIn, string notificationStringIn, Sprite notificationSpriteIn)
    {
        yield return new WaitForSeconds(delayIn);
        GameObject notificationObject = Instantiate(notificationPrefab);
        UINotificationScript uiNotificationScript = notificationObject.GetComponent<UINotificationScript>();

        // SetParent with worldPositionStays false keeps the prefab's local layout values rather
        // than its world position, so it sits correctly inside the panel.
        notificationObject.transform.SetParent(notificationParentPanel, false);
        uiNotificationScript.SetNotificationText(notificationStringIn);
        uiNotificationScript.SetNotificationImage(notificationSpriteIn);
        uiNotificationScript.fadeDuration = 1f;
        uiNotificationScript.timeUntilFadeStarts = 5f;
    }

    public void InstantiateNotification(string notificationStringIn, Sprite notificationSpriteIn)
    {

        GameObject notificationObject = Instantiate(notificationPrefab);
        UINotificationScript uiNotificationScript = notificationObject.GetComponent<UINotificationScript>();

        notificationObject.transform.SetParent(notificationParentPanel, false);
        uiNotificationScript.SetNotificationText(notificationStringIn);
        uiNotificationScript.SetNotificationImage(notificationSpriteIn);
        uiNotificationScript.fadeDuration = 1f;
        uiNotificationScript.timeUntilFadeStarts = 5f;
    }

    public void InstantiateCombatNotification(string notificationStringIn)
    {
        // Unity's overloaded null check treats a destroyed object as null, so a new combat message
        // can appear once the previous object is destroyed; requests made before then are dropped.
        if (activeCombatNotification == null)
        {
            GameObject notificationObject = Instantiate(combatNotificationPrefab);
            UINotificationScript uiNotificationScript = notificationObject.GetComponent<UINotificationScript>();

            activeCombatNotification = notificationObject;

            notificationObject.transform.SetParent(combatNotificationParentPanel, false);
            uiNotificationScript.SetNotificationText(notificationStringIn);
            uiNotificationScript.fadeDuration = 0.5f;
            uiNotificationScript.timeUntilFadeStarts = 2f;
        }
    }

    /// <summary>
    /// Text, animator and flag are set together so they stay in step.
    /// </summary>
    public void SetAmbushedTextAndAnimatorState(bool requestedStateIn)
    {
        deploymentAmbushedText.SetActive(requestedStateIn);
        deploymentAmbushAnimator.enabled = requestedStateIn;

        ambushAnimatorActive = requestedStateIn;
    }

    public void SetDeploymentSuccessTextAndAnimatorState(bool requestedStateIn)
    {
        deploymentSuccessfulText.SetActive(requestedStateIn);
        deploymentSuccessAnimator.enabled = requestedStateIn;

        deploymentSuccessAnimatorActive = requestedStateIn;
    }

    public void DisableDeploymentOutcomeText()
    {
        if(deploymentSuccessAnimatorActive)
        {
            SetDeploymentSuccessTextAndAnimatorState(false);
        }

        if(ambushAnimatorActive)
        {
            SetAmbushedTextAndAnimatorState(false);
        }
    }

    public void SetActivatedAbilityInstructionTextEnabledState(bool enabledStateIn)
    {
        targettedActivatedAbilityText.SetActive(enabledStateIn);
    }
}
