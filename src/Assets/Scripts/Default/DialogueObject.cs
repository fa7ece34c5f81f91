using UnityEngine;

public class DialogueObject
{
    //DialogueObject is the collection of relevant speaker and dialogue string information
    //  which is passed between dialogue providers and the dialogue manager
    public string dialogueString;

    //factionID of who is speaking -> used for defaulting speaker name and portrait if not specified
    public int speakerFaction;
    //used for lookup on a list of names if the faction + speakerID is not sufficient
    public int speakerId;

    //doesn't need to be assigned, but if it is, it's specific name for the speaker, otherwise we will use the factionID to determine the name
    public string speakerName;
    //if this is false, it's not specified so we use the name which is standard for the given racial type,
    //if it is true it means they should have a custom name
    //this is used by the dialogue manager to determine if they should display the name provided or whether they should use the default name
    public bool isSpeakerNameFixed;

    //portraits can be specific to a speaker, or default if none are provided
    //either they are animals, or generic versions of a racial type
    //  possible to generally look up an animal portrait from the entities location
    public string speakerPortraitLocationString;
    //if this is false, it's not specified so we use the portrait which is standard for the given racial type
    //if it is true it means they should have a custom portrait
    //this is used by the dialogue manager to determine if they should display the portrait provided or whether they should use the default portrait
    public bool isPortraitFixed;

    /// <summary>
    /// Both fixed flags are set true even if the strings passed are empty. Faction and speaker ID
    /// are -1 here, so nothing is left to fall back on.
    /// </summary>
    public DialogueObject(string dialogueStringIn, string speakerPortraitLocationStringIn, string speakerNameIn)
    {
        dialogueString = dialogueStringIn;
        speakerPortraitLocationString = speakerPortraitLocationStringIn;
        isPortraitFixed = true;
        speakerName = speakerNameIn;
        isSpeakerNameFixed = true;
        speakerFaction = -1;
        speakerId = -1;
    }

    /// <summary>
    /// Like the constructor above, but it also keeps the faction and speaker ID alongside the fixed
    /// name and portrait.
    /// </summary>
    public DialogueObject(string dialogueStringIn, string speakerPortraitLocationStringIn, string speakerNameIn, int speakerFactionIn, int speakerIdIn)
    {
        dialogueString = dialogueStringIn;
        speakerPortraitLocationString = speakerPortraitLocationStringIn;
        isPortraitFixed = true;
        speakerName = speakerNameIn;
        isSpeakerNameFixed = true;
        speakerFaction = speakerFactionIn;
        speakerId = speakerIdIn;
    }

    /// <summary>
    /// No name or portrait is given. Both stay empty and both fixed flags are false, so the faction
    /// and speaker ID are all the defaults can be chosen from.
    /// </summary>
    public DialogueObject(string dialogueStringIn, int speakerFactionIn, int speakerIdIn)
    {
        dialogueString = dialogueStringIn;
        speakerPortraitLocationString = string.Empty;
        isPortraitFixed = false;
        speakerName = string.Empty;
        isSpeakerNameFixed = false;
        speakerFaction = speakerFactionIn;
        speakerId = speakerIdIn;
    }
}
