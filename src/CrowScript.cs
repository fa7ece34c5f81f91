/*
 * Makes a crow take off when a collider tagged Character enters its trigger. It sets the Animator
 * bool isFlying and starts a coroutine that moves it forward 7 and up 0.7 units per second in its
 * own local space. After ten seconds of lifetime it destroys the game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrowScript : MonoBehaviour
{
    public Transform crowTransform;


    public Animator crowAnimator;

    private float lifeTime = 10.0f;

    private void OnTriggerEnter(Collider thisCollider)
    {
        if(thisCollider.tag == "Character")
        {
            SetIsFlying();
        }
    }

    public void SetIsFlying()
    {
        crowAnimator.SetBool("isFlying", true);

        StartCoroutine(HandleFlight());
    }

    public IEnumerator HandleFlight()
    {
        while(lifeTime > 0)
        {
            transform.Translate(Vector3.forward * 7 * Time.deltaTime);
            transform.Translate(Vector3.up * 0.7f * Time.deltaTime);
            lifeTime -= Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        Destroy(gameObject);
    }
}
