/*
 * Holds the settings for one cutscene slide: its text and display time, an optional image, a voice
 * location, a sound effect with its play time, flags for a dark material and rain, and an
 * additional action number. Three constructors fill it, and the enum-based one casts its action to
 * int and hands off to the int one.
 */
using UnityEngine;

public class SlideData
{
    public string slideText;
    public float slideDuration;
    public Texture slideImage;
    public string slideVoiceLocation;
    public AudioClip slideSFX;
    public float slideSFXPlayTime;
    public int additionalActionNumber;
    public bool useDarkMaterial;
    public bool rainState;

    /// <summary>
    /// Only text and duration are required here; slideSFXPlayTime defaults to -1 and rainState to
    /// true.
    /// </summary>
    public SlideData (string slideTextIn, float slideDurationIn, Texture slideImageIn = null,
        string slideVoiceLocationIn = null, AudioClip slideSFXIn = null,
        float slideSFXPlayTimeIn = -1, bool useDarkMaterialIn = false, bool rainStateIn = true)
    {
        slideText = slideTextIn;
        slideDuration = slideDurationIn;
        slideImage = slideImageIn;
        slideVoiceLocation = slideVoiceLocationIn;
        slideSFX = slideSFXIn;
        slideSFXPlayTime = slideSFXPlayTimeIn;
        // This constructor takes no action, so additionalActionNumber is always -1 here, while the
        // other two constructors pass one in.
        additionalActionNumber = -1;
        useDarkMaterial = useDarkMaterialIn;
        rainState = rainStateIn;
    }

    /// <summary>
    /// Unlike the first constructor, every argument except rainState must be supplied here.
    /// </summary>
    public SlideData(string slideTextIn, float slideDurationIn, Texture slideImageIn,
        string slideVoiceLocationIn, AudioClip slideSFXIn,
        float slideSFXPlayTimeIn, bool useDarkMaterialIn, int additionalActionNoIn, bool rainStateIn = true)
    {
        slideText = slideTextIn;
        rainState = rainStateIn;
        slideDuration = slideDurationIn;
        slideImage = slideImageIn;
        slideVoiceLocation = slideVoiceLocationIn;
        slideSFX = slideSFXIn;
        slideSFXPlayTime = slideSFXPlayTimeIn;
        additionalActionNumber = additionalActionNoIn;
        useDarkMaterial = useDarkMaterialIn;
    }

    // constructor for slides that name their additional action by CutsceneManager.AdditionalCutSceneActions
    public SlideData(string slideTextIn, float slideDurationIn, Texture slideImageIn,
        string slideVoiceLocationIn, AudioClip slideSFXIn,
        float slideSFXPlayTimeIn, bool useDarkMaterialIn, CutsceneManager.AdditionalCutSceneActions additionalActionIn, bool rainStateIn = true)
        : this(slideTextIn, slideDurationIn, slideImageIn, slideVoiceLocationIn, slideSFXIn, slideSFXPlayTimeIn, useDarkMaterialIn, (int)additionalActionIn, rainStateIn)
    {
    }

}
