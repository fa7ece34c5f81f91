/*
 * Holds one node of a dialogue graph: its text, speaker details, onward links, effects and
 * rewards, any prop interactions it enables, and routing data. The constructors differ in which
 * optional parts they take. Each marks the parts it lacks with -1, a (-1, -1) vector, null or an
 * empty value, so code reading a node can test those markers. Only the overload without a speaker
 * id chains to another constructor; the rest repeat the same assignments, so a new field has to be
 * set in each of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogueNode{

    //Dialogue text
    public int nodeID;
    public string thisDialogue;

    /// <summary>
    /// The first constructor stores the list it is given without copying, so later changes the
    /// caller makes to that list are seen here. The others start with an empty list, unless a list
    /// is passed through the overload without a speaker id.
    /// </summary>
    public List<DialogueEffect> nodeEffectList;
    //this list can only be used by dialogue nodes which are the starting point for the reward node
    public List<DialogueReward> dialogueRewardList;
    public bool isPlayerChoiceNode;

    /// <summary>
    /// A single interaction held as an x and y pair, where (-1, -1) means none. This field and the
    /// list below are alternatives: each constructor sets at most one of them and leaves the other
    /// at its marker.
    /// </summary>
    public Vector2 interactablePropAndInteractionID;
    public List<Vector2> interactablePropAndInteractionIDList;


    /// <summary>
    /// Starts false in every constructor, and nothing in this class changes it.
    /// </summary>
    public bool effectApplied;

    public bool isRoutingNode;
    /// <summary>
    /// -1 means no condition; only the routing constructor sets anything else.
    /// </summary>
    public int routingCondition;
    /// <summary>
    /// Every constructor can set this. The routing one requires it, and the others take an optional
    /// last argument that defaults to -1, except the overload without a speaker id, which always
    /// leaves it at -1.
    /// </summary>
    public int routingNodeID;
    /// <summary>
    /// Stays -1 unless the node was built by the routing constructor.
    /// </summary>
    public int routeToNodeID;

    /// <summary>
    /// Routing nodes get a new empty list, so iterating their links needs no null check; the other
    /// constructors store whatever list the caller passed.
    /// </summary>
    public List<DialogueLink> dialogueLinks;

    public string speakerPortraitLocationString;
    public string speakerName;
    public int factionID;
    public int speakerID;

    public DialogueNode(int nodeIDIn, string thisDialogueIn, bool isPlayerChoiceNodeIn, List<DialogueLink> dialogueLinksIn, string speakerPortraitLocationStringIn,
        string speakerNameIn,
        int factionIDIn, int speakerIDIn, List<DialogueEffect> nodeEffectListIn, int routingNodeIdIn = -1)
    {
        nodeID = nodeIDIn;
        thisDialogue = thisDialogueIn;
        nodeEffectList = nodeEffectListIn;
        dialogueRewardList = new List<DialogueReward>();
        isPlayerChoiceNode = isPlayerChoiceNodeIn;
        effectApplied = false;

        // (-1, -1) marks that this node enables no interaction.
        interactablePropAndInteractionID = new Vector2(-1, -1);
        interactablePropAndInteractionIDList = null;

        dialogueLinks = dialogueLinksIn;
        speakerPortraitLocationString = speakerPortraitLocationStringIn;
        speakerName = speakerNameIn;
        factionID = factionIDIn;
        speakerID = speakerIDIn;

        isRoutingNode = false;
        routingCondition = -1;
        routingNodeID = routingNodeIdIn;
        routeToNodeID = -1;
    }

    //constructor which does not take in any effects onto the object
    public DialogueNode(int nodeIDIn, string thisDialogueIn, bool isPlayerChoiceNodeIn, List<DialogueLink> dialogueLinksIn, string speakerPortraitLocationStringIn,
        string speakerNameIn,
        int factionIDIn, int speakerIDIn, int routingNodeIdIn = -1)
    {

        nodeID = nodeIDIn;
        thisDialogue = thisDialogueIn;
        dialogueRewardList = new List<DialogueReward>();
        nodeEffectList = new List<DialogueEffect>();
        isPlayerChoiceNode = isPlayerChoiceNodeIn;
        effectApplied = false;

        interactablePropAndInteractionID = new Vector2(-1, -1);
        interactablePropAndInteractionIDList = null;

        dialogueLinks = dialogueLinksIn;
        speakerPortraitLocationString = speakerPortraitLocationStringIn;
        speakerName = speakerNameIn;
        factionID = factionIDIn;
        speakerID = speakerIDIn;

        isRoutingNode = false;
        routingCondition = -1;
        routingNodeID = routingNodeIdIn;
        routeToNodeID = -1;
    }

    //constructor for calls without a speaker id: the 7th value is the faction id, effects are optional
    public DialogueNode(int nodeIDIn, string thisDialogueIn, bool isPlayerChoiceNodeIn, List<DialogueLink> dialogueLinksIn, string speakerPortraitLocationStringIn,
        string speakerNameIn,
        int factionIDIn = -1, List<DialogueEffect> assignedDialogueEffectListIn = null)
        : this(nodeIDIn, thisDialogueIn, isPlayerChoiceNodeIn, dialogueLinksIn, speakerPortraitLocationStringIn, speakerNameIn,
            factionIDIn, -1, assignedDialogueEffectListIn ?? new List<DialogueEffect>())
    {
    }

    //constructor which takes in one interaction to turn on
    public DialogueNode(int nodeIDIn, string thisDialogueIn, bool isPlayerChoiceNodeIn, List<DialogueLink> dialogueLinksIn, string speakerPortraitLocationStringIn,
        string speakerNameIn,
        int factionIDIn, int speakerIDIn, Vector2 interactablePropAndInteractionIDIn, int routingNodeIdIn = -1)
    {

        nodeID = nodeIDIn;
        thisDialogue = thisDialogueIn;
        nodeEffectList = new List<DialogueEffect>();
        isPlayerChoiceNode = isPlayerChoiceNodeIn;
        effectApplied = false;

        interactablePropAndInteractionID = interactablePropAndInteractionIDIn;
        interactablePropAndInteractionIDList = null;

        dialogueLinks = dialogueLinksIn;
        speakerPortraitLocationString = speakerPortraitLocationStringIn;
        speakerName = speakerNameIn;
        factionID = factionIDIn;
        speakerID = speakerIDIn;

        isRoutingNode = false;
        routingCondition = -1;
        routingNodeID = routingNodeIdIn;
        routeToNodeID = -1;
    }

    //constructor with a list of interactions to be enabled
    public DialogueNode(int nodeIDIn, string thisDialogueIn, bool isPlayerChoiceNodeIn, List<DialogueLink> dialogueLinksIn, string speakerPortraitLocationStringIn,
        string speakerNameIn,
        int factionIDIn, int speakerIDIn, List<Vector2> interactablePropAndInteractionIDListIn, int routingNodeIdIn = -1)
    {

        nodeID = nodeIDIn;
        thisDialogue = thisDialogueIn;
        nodeEffectList = new List<DialogueEffect>();
        isPlayerChoiceNode = isPlayerChoiceNodeIn;
        effectApplied = false;

        interactablePropAndInteractionID = new Vector2(-1, -1);
        interactablePropAndInteractionIDList = interactablePropAndInteractionIDListIn;

        dialogueLinks = dialogueLinksIn;
        speakerPortraitLocationString = speakerPortraitLocationStringIn;
        speakerName = speakerNameIn;
        factionID = factionIDIn;
        speakerID = speakerIDIn;

        isRoutingNode = false;
        routingCondition = -1;
        routingNodeID = routingNodeIdIn;
        routeToNodeID = -1;
    }

    //this is a constructor for a routing node
    public DialogueNode(bool isRoutingNodeIn, int routingConditionIn, int routingNodeIdIn, int routeToNodeIdIn)
    {
        // A routing node carries no text, speaker or links: the fields below are reset to the same
        // markers the other constructors use for absent data, and nodeID is left at -1.
        isRoutingNode = isRoutingNodeIn;
        routingCondition = routingConditionIn;
        routingNodeID = routingNodeIdIn;
        routeToNodeID = routeToNodeIdIn;

        nodeID = -1;
        thisDialogue = string.Empty;
        nodeEffectList = new List<DialogueEffect>();
        isPlayerChoiceNode = false;
        effectApplied = false;

        interactablePropAndInteractionID = new Vector2(-1, -1);
        interactablePropAndInteractionIDList = null;

        dialogueLinks = new List<DialogueLink>();
        speakerPortraitLocationString = string.Empty;
        speakerName = string.Empty;
        factionID = -1;
        speakerID = -1;
    }



}
