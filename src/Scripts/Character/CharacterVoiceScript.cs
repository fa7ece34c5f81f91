using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterVoiceScript : MonoBehaviour
{
	//Component References - Basic
	public AudioSource characterVoiceAudioSource;

	public bool thisCharacterHasVoiceClips = false;
	public bool canPlayAudioClip = true;
	public float currentClipDuration;

	public List<List<AudioClip>> characterVoiceClipMasterList;

	public List<AudioClip> negativeClips;

	public List<AudioClip> moveOrderAcceptedClips;

	public List<AudioClip> seriouslyWoundedClips;

	public enum clipType
	{
		Negative,
		MoveOrderAccepted,
		SeriouslyWounded
	}

	// Start is called before the first frame update
	void Start()
	{
		//Add the Audio Source component to the character and then assign it
		characterVoiceAudioSource = gameObject.AddComponent<AudioSource>();

		//Construct the Master Voice Clip list to be accessed by this character - need to manually edit this function every time we add a new type of clip
		characterVoiceClipMasterList = new List<List<AudioClip>>();
		// The Add order must follow clipType, because callers pass the enum cast to int: Negative
		// 0, MoveOrderAccepted 1, SeriouslyWounded 2.
		characterVoiceClipMasterList.Add(negativeClips);
		characterVoiceClipMasterList.Add(moveOrderAcceptedClips);
		characterVoiceClipMasterList.Add(seriouslyWoundedClips);
	}

	//This function should be called, not from anywhere in this script, but from the characterMainScript whenever a voice clip is to be triggered
	//The passed clipTypeIn variable should be converted from an enum to an int before it is passed into this script - this ensures this script can be independent of enums located elsewhere
	public IEnumerator PlayVoiceClip(int voiceClipTypeIn, float delayIn = 0)
	{
		yield return new WaitForSeconds(delayIn);

		if (thisCharacterHasVoiceClips == true)
		{
			// Only the first clip of a type is ever played. An empty list is skipped, and an index
			// outside the master list throws.
			if (canPlayAudioClip == true && characterVoiceClipMasterList[voiceClipTypeIn].Count > 0)
			{
				characterVoiceAudioSource.volume = GameOptionsScript.sfxVolume;

				//Play the voice clip
				characterVoiceAudioSource.PlayOneShot(characterVoiceClipMasterList[voiceClipTypeIn][0]);
				// Requests that arrive while this is false are dropped, not queued, until the
				// clip's length has elapsed.
				canPlayAudioClip = false;
				Invoke("EnableVoiceCanPlay", characterVoiceClipMasterList[voiceClipTypeIn][0].length);
			}
		}

	}

	public void EnableVoiceCanPlay()
	{
		canPlayAudioClip = true;
	}

}
