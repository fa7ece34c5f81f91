/*
 * Runs a mission's branching conversation. It loads a MissionDialogue, shows each node in the
 * dialogue panels and applies node effects to the battle and to game data. When the conversation
 * ends it hands off to tactical repositioning or the leave-area flow in a combat scene, or loads
 * HomeScene otherwise. SetMissionDialogue must run before StartDialogue, which begins at node 0.
 * Every later move goes through AdvanceDialogue, JumpToNode, JumpToRoutingNode or a response
 * button, and each one ends in LoadCurrentNodeData. That method applies effects and prop
 * interactions, then builds choice buttons, routes silently or shows plain text, with
 * currentDialogueNode and currentNodePosition as the shared position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// A MonoBehaviour, so the delayed start (Invoke), the post-combat input delay and the
/// repositioning hand-offs (StartCoroutine) run on this component's lifetime. Disabling or
/// destroying the object stops them.
/// </summary>
public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// Assigned from outside. SetMissionDialogue sets only uiManagerScript, so this must already be
    /// set before rewards, effects or requisite checks read cash, allies, items or the diary and
    /// news database.
    /// </summary>
    public GameDataScript gameDataScript;
    /// <summary>
    /// Nearly every UI, camera, battle and manager reference is reached through this script.
    /// StartDialogue and everything after it fail if SetMissionDialogue has not stored it first.
    /// </summary>
    public UIManagerScript uiManagerScript;

    /// <summary>
    /// Response button prefab used when gameOptionsScript.fontSizeInt is 0. It must carry a
    /// PlayerResponseButtonScript, because InstantiatePlayerDialogueChoiceButton fetches that
    /// component and writes to it straight away.
    /// </summary>
    public GameObject playerChoiceButtonPrefab;
    /// <summary>
    /// Large-font counterpart of playerChoiceButtonPrefab, parented under
    /// dialogueResponsePanelLarge instead of dialogueResponsePanel. It needs the same
    /// PlayerResponseButtonScript component.
    /// </summary>
    public GameObject playerChoiceLargeButtonPrefab;

    /// <summary>
    /// The conversation being played. StartDialogue, AdvanceDialogue and JumpToNode index its
    /// dialogueNodes list by position. EndDialogue reads its pre-combat, post-combat,
    /// newspaperOrDiary and entryID settings.
    /// </summary>
    public MissionDialogue currentLevelDialogue;
    /// <summary>
    /// Set true only when SetMissionDialogue receives a non-null dialogue. A null call leaves the
    /// previous value in place.
    /// </summary>
    public bool hasMissionDialogue;
    /// <summary>
    /// Set true 0.2 seconds after a post-combat StartDialogue, and cleared at the end of every
    /// EndDialogue call. Input handling that checks it lives outside this class.
    /// </summary>
    public bool dialogueInputAllowed;

    /// <summary>
    /// Chooses the EndDialogue branch. True hands control to repositioning or leaving the area, and
    /// false marks the mission's dialogues as read and loads HomeScene.
    /// </summary>
    public bool isCombatSceneDialogue;

    /// <summary>
    /// Reset to 0 for each node and incremented just before each choice button is built. The button
    /// label therefore reads its own one-based number, for example "1. ", "2. ", "3. " for three
    /// links.
    /// </summary>
    public int numberOfPlayerResponses;

    // N.B. ONLY USED FOR DIALOGUES DURING PLAY. pre-start config does not use these
    public DialogueNode currentDialogueNode;
    /// <summary>
    /// Index into currentLevelDialogue.dialogueNodes, not a routingNodeID. Routing nodes fall
    /// through to currentNodePosition + 1, so list order matters for them.
    /// </summary>
    public int currentNodePosition;

    public List<int> playerChoices = new List<int>();
    /// <summary>
    /// Buttons for the current choice node, in link order. LoadCurrentNodeData destroys and clears
    /// them before building the next set, and HandleKeyPressChoice uses a zero-based index into
    /// this list.
    /// </summary>
    public List<GameObject> playerChoiceButtonList = new List<GameObject>();
    /// <summary>
    /// Filled only by FindInteractableProps. Until that runs, HandlePropInteraction and
    /// DisableInteractableProps find nothing to act on.
    /// </summary>
    public List<InteractablePropScript> interactablePropScriptList = new List<InteractablePropScript>();

    /// <summary>
    /// Only DestroyInstantiatedResponseButtons reads this list. The choice buttons built in this
    /// class go to playerChoiceButtonList instead.
    /// </summary>
    public List<GameObject> instantiatedResponseButtonList = new List<GameObject>();

    public DialogueEffect noNodeEffect = new DialogueEffect();
    public DialogueAdvantageRequisite noResponseRequisite = new DialogueAdvantageRequisite(-1, -1, -1, 1);

    /// <summary>
    /// Runs parallel to playerChoiceButtonList. Entry i is false when link i has an advantage
    /// requisite that CheckIfPlayerChoiceAdvantageRequisiteMet rejected, and true otherwise.
    /// </summary>
    public List<bool> availableDialogueChoices = new List<bool>();

    /// <summary>
    /// Routing nodes store their condition as an int and LoadCurrentNodeData compares it to these
    /// members cast to int. The declared order fixes the values (AllEnemiesKilled is 0,
    /// TempAllyAlive is 4), so reordering or inserting members changes what existing dialogue data
    /// means.
    /// </summary>
    public enum RoutingConditions
    {
        AllEnemiesKilled,
        NoCondition,
        /// <summary>
        /// LoadCurrentNodeData has branches for AllEnemiesKilled, NoCondition, DialogueCondition0
        /// and TempAllyAlive. It has no branch for this value.
        /// </summary>
        DestinationNode,
        /// <summary>
        /// Tested against battleControlScript.dialogueConditions[0], the first value that effect
        /// type 28 appended to that list.
        /// </summary>
        DialogueCondition0,
        TempAllyAlive
    }

    // Method that loads the dialogue tree for the current level
    public void SetMissionDialogue(MissionDialogue missionDialogueIn, UIManagerScript uiManagerScriptIn)
    {
        // Stored before the null check, so the UI reference is refreshed even when the level has
        // no dialogue.
        uiManagerScript = uiManagerScriptIn;

        if (missionDialogueIn != null)
        {
            Debug.Log("DialogueManager.SetMissionDialogue. Dialogue found. Requires repositioning: " + missionDialogueIn.requiresCameraPositioning);
            // A null dialogue leaves both hasMissionDialogue and currentLevelDialogue as they
            // were, so an older dialogue stays loaded.
            hasMissionDialogue = true;
            currentLevelDialogue = missionDialogueIn;

            if (currentLevelDialogue.requiresCameraPositioning)
            {
                // The flag is raised before PositionCamera so the camera script keeps this
                // authored pose instead of moving on its own. Its name suggests it is consumed
                // once by the camera logic.
                uiManagerScript.battleControlScript.oneShotPreventCameraMovement = true;
                // Camera position and rotation come straight from the dialogue asset's
                // startingCameraPos and startingCameraRot.
                uiManagerScript.battleControlScript.cameraControlScript.PositionCamera(currentLevelDialogue.startingCameraPos, currentLevelDialogue.startingCameraRot);
            }
            else
            {
                Debug.Log("DialogueManager.SetMissionDialogue. Camera position not set in dialogue. Attempting to focus camera on player team");
                // set cam target to player team leader
                uiManagerScript.battleControlScript.cameraControlScript.target = uiManagerScript.battleControlScript.playerTeamList[0].transform;
                // Without an authored pose, the camera targets the first member of playerTeamList,
                // so that list must hold at least one character here.
                uiManagerScript.battleControlScript.cameraControlScript.GetRequiredCameraPosition(-999,-999,-999);
            }
        }
        else
        {
            Debug.Log("DialogueManager.SetMissionDialogue. No dialogue found.");
        }      
    }

    public void SetAsCombatSceneDialogue(bool isCombatEncounterDialogueIn)
    {
        // Must be called before EndDialogue, which reads this value to choose between the combat
        // hand-off and loading HomeScene.
        isCombatSceneDialogue = isCombatEncounterDialogueIn;
    }

    public void InvokeStartDialogue(float dialogueDelayIn)
    {
        Debug.Log("DialogueManager.InvokeStartDialogue. Delay: " + dialogueDelayIn);
        // Invoke looks the method up by its string name. Renaming StartDialogue stops the delayed
        // start without any compile error, and a delay of 0 still waits for Unity's next Invoke
        // processing.
        Invoke("StartDialogue", dialogueDelayIn);
    }

    // Start dialogue mission method - This controls when dialogue begins and how the UI reacts
    // when not in combat
    public void StartDialogue()
    {
        Debug.Log("DialogueManager.StartDialogue. Method called.");

        // Combat UI is switched off before the dialogue panels come on, so the two never show
        // together.
        uiManagerScript.SwitchOffCombatUI();

        // fontSize 0 selects the regular main panel and any other value selects the large one.
        // Only the main panel is chosen here; the response panels are chosen per button in
        // InstantiatePlayerDialogueChoiceButton.
        if (uiManagerScript.fontSize == 0)
        {
            uiManagerScript.dialogueMainPanel.SetActive(true);
        }
        else
        {
            uiManagerScript.dialogueMainPanelLarge.SetActive(true);
        }
        uiManagerScript.SwitchOnDialogueUI();
        // Marks the battle as being in dialogue. EndDialogue clears this flag only on its
        // combat-scene branch.
        uiManagerScript.battleControlScript.isInDialogue = true;

        // Play always opens at index 0 of dialogueNodes. An empty node list throws on the next
        // line.
        currentNodePosition = 0;
        // Reads currentLevelDialogue, so SetMissionDialogue must have supplied a non-null dialogue
        // before this runs.
        currentDialogueNode = currentLevelDialogue.dialogueNodes[currentNodePosition];

        // Need to clear any reticule over a tile...
        uiManagerScript.battleControlScript.HideTileSelectionObject();

        // Now dialogue is set load the current node data into the UI.
        LoadCurrentNodeData();

        // If start dialogue is in a post combat dialogue then set players all to stand down and then play dialogue
        if (currentLevelDialogue.isPostCombatDialogue)
        {
            // Post-combat only: every player character drops out of melee before the conversation
            // plays.
            for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
            {
                uiManagerScript.battleControlScript.playerTeamList[i].StandDownFromMelee();
            }

            // Mouse tracking stops checking for input, so clicks during the conversation do not
            // reach the battlefield.
            uiManagerScript.battleControlScript.mouseTrackerScript.SetCheckingForInput(false);

            // Dialogue input opens 0.2 seconds later. This method schedules dialogueInputAllowed
            // only on this post-combat branch.
            StartCoroutine(SetDialogueInputActive(0.2f));
        }
    }

    // End dialogue - This controls when the UI switches off after the mission dialogue has ended
    // and gives control back the player in the combat scene (changes player to pre combat config phase)

    public void EndDialogue()
    {
        Debug.Log("DialogueManager.EndDialogue. Method called.");
        // blind recall check... if it's a pre combat dialogue then need to proceed to start combat
        if (isCombatSceneDialogue)
        {
            // Combat branch: exactly one of the pre-combat and post-combat handlers below runs. A
            // dialogue flagged as neither only resets the filter and the isInDialogue flag here.
            Debug.Log("DialogueManager.EndDialogue. Is in combat dialogue. Is pre combat dialogue: " + currentLevelDialogue.isPreCombatDialogue + " is post combat dialogue: " + currentLevelDialogue.isPostCombatDialogue);
            // The oil painting filter is turned off and isInDialogue cleared before any hand-off,
            // so the repositioning or leave-area flow starts from normal battle view.
            uiManagerScript.battleControlScript.cameraControlScript.TurnOffOilPaintingFilter();
            uiManagerScript.battleControlScript.isInDialogue = false;

            if (currentLevelDialogue.isPreCombatDialogue)
            {
                uiManagerScript.SwitchOffDialogueUI();
                // Effect types 2 and 6 in ApplyNodeEffect set isGuaranteedReposition and
                // blockRepositioning during the conversation. Guaranteed is tested first, so it
                // wins if both were set.
                if (uiManagerScript.tacticalRepositionManager.isGuaranteedReposition)
                {
                    Debug.Log("DialogueManager.EndDialogue. Player has guaranteed repositioning");
                    // Start Repositioning immediately
                    uiManagerScript.tacticalRepositionManager.tacticalRepositionCanvas.SetActive(true);
                    // Guaranteed case: the reposition canvas is shown and the success outcome text
                    // runs at once.
                    StartCoroutine(uiManagerScript.tacticalRepositionManager.ShowRepositionAttemptOutcomeText(true));
                }
                else if (uiManagerScript.tacticalRepositionManager.blockRepositioning)
                {
                    Debug.Log("DialogueManager.EndDialogue. Player repositioning blocked");
                    // Blocked case: the failure text shows, and EndRepositioningPhase is invoked
                    // by name on the reposition manager after 1.5 seconds, so that method name
                    // must stay unchanged.
                    StartCoroutine(uiManagerScript.tacticalRepositionManager.ShowRepositionAttemptOutcomeText(false));
                    uiManagerScript.tacticalRepositionManager.Invoke("EndRepositioningPhase", 1.5f);
                }
                else
                {
                    // Neither flag set: the player is offered the normal reposition choice with no
                    // extra delay.
                    StartCoroutine(uiManagerScript.tacticalRepositionManager.PresentOptionForTacticalReposition(0.0f));
                }                
            }
            else if (currentLevelDialogue.isPostCombatDialogue)
            {
                uiManagerScript.SwitchOffDialogueUI();
                // After a post-combat conversation the leave-area flow starts, as if the leave
                // button had been pressed.
                StartCoroutine(uiManagerScript.HandleLeaveAreaButtonPress());
            }
        }
        else
        {
            Debug.Log("DialogueManager.EndDialogue. Is in NON Combat dialogue");
            // we're outside of combat and this is a game start dialogue or a post combat dialogue

            // set the dialogue encounter as having been read
            for (int i = 0; i < uiManagerScript.battleControlScript.currentLevelMissionData.missionDialogueIDs.Count; i++)
            {
                // Each ID in the mission's missionDialogueIDs indexes dialogueEncounterBools and
                // is marked true, so that array must be long enough for every listed ID.
                uiManagerScript.gameDataScript.dialogueEncounterBools[uiManagerScript.battleControlScript.currentLevelMissionData.missionDialogueIDs[i]] = true;
            }

            // LoadScene switches scenes at the end of the frame, so the diary or news unlock and
            // the input reset below still run in this call.
            SceneManager.LoadScene("HomeScene");
        }
        // -1 means no entry. A value of 1 unlocks a newspaper entry, and any other value unlocks a
        // diary entry, both using entryID.
        if (currentLevelDialogue.newspaperOrDiary != -1)
        {
            // handle diary or newspaper entry creation
            if (currentLevelDialogue.newspaperOrDiary == 1)
            {
                gameDataScript.diaryNewsDatabase.UnlockNewspaperEntry(currentLevelDialogue.entryID);
            }
            else
            {
                gameDataScript.diaryNewsDatabase.UnlockDiaryEntry(currentLevelDialogue.entryID);
            }
        }
        
        // Cleared on every path, so the next conversation waits for its own SetDialogueInputActive
        // before accepting input.
        dialogueInputAllowed = false;
    }

    /// <summary>
    /// Coroutine that opens dialogue input after delayIn seconds of scaled game time, so a time
    /// scale of 0 would hold it closed.
    /// </summary>
    public IEnumerator SetDialogueInputActive(float delayIn)
    {
        yield return new WaitForSeconds(delayIn);
        dialogueInputAllowed = true;
    }

    // Dialogue Choice node handlers
    public void LoadCurrentNodeData()
    {
        // Central node loader, reached from StartDialogue, AdvanceDialogue, JumpToNode and
        // JumpToRoutingNode. Routing nodes call back into it through the jump methods, so a chain
        // of routing nodes resolves recursively within a single call.
        Debug.Log("DialogueManager.LoadCurrentNodeData. Is player choice node: " + 
            currentDialogueNode.isPlayerChoiceNode + " routing node:" + currentDialogueNode.isRoutingNode + " current node position: " + currentNodePosition);
        
        // Reset before any buttons are built so the labels restart at 1 for this node.
        numberOfPlayerResponses = 0;
        // Now we set the node up with the relevant choices etc...

        for (int i = 0; i < currentDialogueNode.nodeEffectList.Count; i++)
        {
            // Effects run first and on every node type, routing nodes included. An effectType of
            // -1 marks an empty slot and is skipped; each other value is dispatched through
            // ApplyNodeEffect.
            if (currentDialogueNode.nodeEffectList[i].effectType != -1)
            {
                // Node has an effect or something needs to occur. Execute this.
                ApplyNodeEffect(currentDialogueNode.nodeEffectList[i]);
            }           
        }

        // Check to see if a prop interaction is needed
        if (currentDialogueNode.interactablePropAndInteractionID.x != -1)
        {
            // A single prop pair with x not equal to -1 takes priority; the list form below is
            // used only when x is -1. x is the prop number and y the interaction ID, both
            // truncated from floats.
            int thisPropID = (int)currentDialogueNode.interactablePropAndInteractionID.x;
            int thisInteractionID = (int)currentDialogueNode.interactablePropAndInteractionID.y;

            HandlePropInteraction(thisPropID, thisInteractionID);
        }
        // This is the case it's a list of prop ids
        else if (currentDialogueNode.interactablePropAndInteractionIDList != null)
        {
            // Each pair in the list is handled in order. Props only respond if
            // FindInteractableProps has already filled interactablePropScriptList.
            for (int i = 0; i < currentDialogueNode.interactablePropAndInteractionIDList.Count; i++)
            {
                int thisPropID = (int)currentDialogueNode.interactablePropAndInteractionIDList[i].x;
                int thisInteractionID = (int)currentDialogueNode.interactablePropAndInteractionIDList[i].y;

                HandlePropInteraction(thisPropID, thisInteractionID);
            }
        }

        if (currentDialogueNode.isPlayerChoiceNode)
        {
            // Choice nodes advance only through a response, so the advance button is hidden.
            uiManagerScript.HideAdvanceDialogueButton();
            // It's a choice of several responses...
            // Clear List of any player choices from a previous node
            if (playerChoiceButtonList.Count > 0)
            {
                // Old buttons are destroyed from the end backwards. Unity's Destroy removes each
                // GameObject at the end of the frame, and the list is cleared just after.
                for (int i = playerChoiceButtonList.Count - 1; i > -1; i--)
                {
                    Destroy(playerChoiceButtonList[i]);
                }
            }
            
            availableDialogueChoices.Clear();
            playerChoiceButtonList.Clear();
            
            // Every link gets a button, in link order. A link whose requisite is unmet is still
            // shown, but greyed, so the player sees the option they cannot take.
            for (int i = 0; i < currentDialogueNode.dialogueLinks.Count; i++)
            {
                // check if it's an advantage choice
                if (currentDialogueNode.dialogueLinks[i].responseRequisite.requisiteType != -1)
                {
                    // check advantage choice is met to TRUE
                    if (CheckIfPlayerChoiceAdvantageRequisiteMet(currentDialogueNode.dialogueLinks[i].responseRequisite))
                    {
                        // Instantiate the response choice for the player
                        numberOfPlayerResponses++;
                    
                        // Met requisite: styled as an advantage choice and clickable.
                        availableDialogueChoices.Add(true);
                        InstantiatePlayerDialogueChoiceButton(currentDialogueNode.dialogueLinks[i], true);
                    }
                    // Advantage choice not met:
                    else
                    {                        
                        // Instantiate the response choice for the player. Isn't interactable though
                        numberOfPlayerResponses++;
                        availableDialogueChoices.Add(false);
                        // Unmet requisite: isAdvantageChoice is true and isInteractable false, so
                        // the button is built non-interactable. availableDialogueChoices records
                        // false at the same index.
                        InstantiatePlayerDialogueChoiceButton(currentDialogueNode.dialogueLinks[i], true, false);
                    }
                }
                else
                {
                    // Instantiate the response choice for the player
                    numberOfPlayerResponses++;
                    
                    availableDialogueChoices.Add(true);
                    // Links with requisiteType -1 are ordinary responses and keep the prefab's
                    // default styling.
                    InstantiatePlayerDialogueChoiceButton(currentDialogueNode.dialogueLinks[i], false);
                }
            }

            // The response panel replaces the dialogue panel. The speaker name and portrait still
            // show, but the choice node's own text is not set here.
            uiManagerScript.ShowResponsePanelHideDialoguePanel();
            uiManagerScript.SetDialogueSpeakerName(currentDialogueNode.speakerName);
            uiManagerScript.SetDialogueSpeakerPortrait(currentDialogueNode.speakerPortraitLocationString);
        }
        else if (currentDialogueNode.isRoutingNode)
        {
            // Then we need to jump to a different part of the dialogue tree based upon some conditions (e.g. all enemies killed)
            Debug.Log("DialogueManager.LoadCurrentNodeData. Is routing node");
            // Routing nodes show nothing. Each condition either follows routeToNodeID by ID or
            // falls through to the next node by list position.
            if (currentDialogueNode.routingCondition == (int)RoutingConditions.AllEnemiesKilled)
            {
                // jump to next node after doors
                Debug.Log("DialogueManager.LoadCurrentNodeData. Routing if all enemies killed");
                // The route is taken when battleControlScript.noEnemiesDisabled equals 0. Any
                // other count falls through to index currentNodePosition + 1.
                if (uiManagerScript.battleControlScript.noEnemiesDisabled == 0)
                {
                    Debug.Log("DialogueManager.LoadCurrentNodeData. All enemies killed. Moving to routing node: " + currentDialogueNode.routeToNodeID);
                    // routeToNodeID is matched against each node's routingNodeID, not used as an
                    // index.
                    JumpToRoutingNode(currentDialogueNode.routeToNodeID);
                }
                else
                {
                    Debug.Log("DialogueManager.LoadCurrentNodeData. All enemies not killed. Moving to next node: " + (currentNodePosition + 1));
                    // Fall-through relies on list order. For example, a routing node at index 6
                    // with a nonzero count loads node 7.
                    JumpToNode(currentNodePosition + 1);
                }
            }
            else if (currentDialogueNode.routingCondition == (int)RoutingConditions.NoCondition)
            {
                // just go to the next node
                JumpToRoutingNode(currentDialogueNode.routeToNodeID);
                Debug.Log("DialogueManager.LoadCurrentNodeData. Unconditional routing node. Destination " + currentDialogueNode.routeToNodeID);
            }
            else if (currentDialogueNode.routingCondition == (int)RoutingConditions.DialogueCondition0)
            {
                if (uiManagerScript.battleControlScript.dialogueConditions[0] == 1)
                {
                    // Route only when the first recorded dialogue condition equals 1.
                    // dialogueConditions must already have at least one entry from effect type 28,
                    // or this index fails.
                    JumpToRoutingNode(currentDialogueNode.routeToNodeID);
                }
                else
                {
                    JumpToNode(currentNodePosition + 1);
                }
            }
            else if (currentDialogueNode.routingCondition == (int)RoutingConditions.TempAllyAlive)
            {
                // if player has an ally in the fight then go to a specific node... otherwise proceed past this node
                if (uiManagerScript.victoryDefeatConditionManager.temporaryAllyAlive)
                {
                    JumpToRoutingNode(currentDialogueNode.routeToNodeID);
                }
                else
                {
                    JumpToNode(currentNodePosition + 1);
                }
            }
        }
        else
        {
            // It's not a player choice node and not a router.
            uiManagerScript.ShowAdvanceDialogueButton();
            // It's a normal conversation node...
            uiManagerScript.SetDialogueSpeakerName(currentDialogueNode.speakerName);
            uiManagerScript.SetDialogueSpeakerPortrait(currentDialogueNode.speakerPortraitLocationString);
            uiManagerScript.SetDialogueText(currentDialogueNode.thisDialogue);
            uiManagerScript.ShowDialoguePanelHideResponsePanel();
        }
    }

    // Jump to routing node method - Uses the routing node ID to locate the dialogue node index position and then jumps to it
    public void JumpToRoutingNode(int routingNodeNumberIn)
    {
        Debug.Log("DialogueManager.JumpToRoutingNode. Routing node number: " + routingNodeNumberIn);
        // Scans every node and calls JumpToNode for each node whose routingNodeID matches, without
        // stopping at the first match. An ID with no matching node leaves the conversation where
        // it is.
        for (int i = 0; i < currentLevelDialogue.dialogueNodes.Count; i++)
        {
            
            if (currentLevelDialogue.dialogueNodes[i].routingNodeID == routingNodeNumberIn)
            {
                JumpToNode(i);
            }
        }
    }

    public void ApplyDialogueReward(DialogueReward thisDialogueRewardIn)
    {
        Debug.Log("DialogueManager.ApplyDialogueReward. Method called");
        // Only positive cash and reputation values are applied; zero or negative amounts are
        // ignored here rather than subtracted.
        if (thisDialogueRewardIn.cashAmount > 0)
        {
            Debug.Log("DialogueManager.ApplyDialogueReward. Adding cash: " + thisDialogueRewardIn.cashAmount);
            gameDataScript.IncreaseCash(thisDialogueRewardIn.cashAmount);
        }
        if (thisDialogueRewardIn.reputationAmount > 0)
        {
            Debug.Log("DialogueManager.ApplyDialogueReward. Adding reputation: " + thisDialogueRewardIn.reputationAmount);
            // Reputation is stored on the first container in allAlliesContainerList.
            gameDataScript.allAlliesContainerList[0].reputation += thisDialogueRewardIn.reputationAmount;
        }
        if (thisDialogueRewardIn.itemIDAndQuantity.Count > 0)
        {
            Debug.Log("DialogueManager.ApplyDialogueReward. Adding " + thisDialogueRewardIn.itemIDAndQuantity.Count);
            for (int i = 0; i < thisDialogueRewardIn.itemIDAndQuantity.Count; i++)
            {
                // Each entry's x is the item ID and y the quantity, both truncated to int and
                // passed to CopyAndReturnItem. The copy goes into the first ally container's
                // inventory.
                gameDataScript.AddItemToAllyInventory(gameDataScript.itemDataBase.CopyAndReturnItem((int)thisDialogueRewardIn.itemIDAndQuantity[i].x, (int)thisDialogueRewardIn.itemIDAndQuantity[i].y), gameDataScript.allAlliesContainerList[0].charInventoryList);
            }
        }
    }

    // Method to instantiate player dialogue choice
    public void InstantiatePlayerDialogueChoiceButton(DialogueLink dialogueLinkIn, bool isAdvantageChoice, bool isInteractable = true)
    {
        Debug.Log("DialogueManager.InstantiatePlayerDialogueChoiceButton. Method called. Is advantage choice: " + isAdvantageChoice + " is interactable: " + isInteractable);

        // fontSizeInt 0 builds the regular button under dialogueResponsePanel. Any other value
        // builds the large one under dialogueResponsePanelLarge. The two branches are otherwise
        // identical, so a change to one must be mirrored in the other.
        if (uiManagerScript.gameOptionsScript.fontSizeInt == 0)
        {
            Debug.Log("DialogueManager.InstantiatePlayerDialogueChoiceButton. Instantiating regular size player choice button.");
            GameObject newPlayerResponseButton = Instantiate(playerChoiceButtonPrefab);
            playerChoiceButtonList.Add(newPlayerResponseButton);
            // SetParent with worldPositionStays false keeps the prefab's local layout values, so
            // the button fits under the panel instead of holding its world position.
            newPlayerResponseButton.transform.SetParent(uiManagerScript.dialogueResponsePanel.transform, false);
            PlayerResponseButtonScript responseButtonScript = newPlayerResponseButton.GetComponent<PlayerResponseButtonScript>();
            // destinationNodeID is handed to the button script, which reports the player's pick
            // back through the dialogueManager reference set next.
            responseButtonScript.destinationNode = dialogueLinkIn.destinationNodeID;
            responseButtonScript.dialogueManager = this;

            // The label uses numberOfPlayerResponses as it stands now, so callers increment it
            // before calling. For example, the second link gets "2. " followed by its response
            // text.
            responseButtonScript.linkText.text = numberOfPlayerResponses.ToString() + ". " + dialogueLinkIn.responseDialogue;

            // Now handle if the response is an 'advantage aware' player choice
            if (isAdvantageChoice)
            {
                if (isInteractable)
                {
                    responseButtonScript.SetAsAdvantagePlayerChoice();
                }
                else
                {
                    responseButtonScript.SetAsNotInteractable();
                }
            }
        }
        else
        {
            Debug.Log("DialogueManager.InstantiatePlayerDialogueChoiceButton. Instantiating large size player choice button.");
            GameObject newPlayerResponseButton = Instantiate(playerChoiceLargeButtonPrefab);
            playerChoiceButtonList.Add(newPlayerResponseButton);
            newPlayerResponseButton.transform.SetParent(uiManagerScript.dialogueResponsePanelLarge.transform, false);
            PlayerResponseButtonScript responseButtonScript = newPlayerResponseButton.GetComponent<PlayerResponseButtonScript>();
            responseButtonScript.destinationNode = dialogueLinkIn.destinationNodeID;
            responseButtonScript.dialogueManager = this;

            responseButtonScript.linkText.text = numberOfPlayerResponses.ToString() + ". " + dialogueLinkIn.responseDialogue;

            // Now handle if the response is an 'advantage aware' player choice
            if (isAdvantageChoice)
            {
                if (isInteractable)
                {
                    responseButtonScript.SetAsAdvantagePlayerChoice();
                }
                else
                {
                    responseButtonScript.SetAsNotInteractable();
                }
            }
        }
    }

    // Method to advance dialogue - This method is used via the UI advance dialogue button
    public void AdvanceDialogue()
    {
        // check the current node
        if (currentDialogueNode.dialogueLinks.Count == 0)
        {
            // End dialogue if no links are found...
            EndDialogue();
        }
        else if (currentDialogueNode.dialogueLinks.Count == 1)
        {
            // With one link, destinationNodeID is used directly as a list index. Unlike
            // JumpToNode, there is no -1 check on this path.
            currentNodePosition = currentDialogueNode.dialogueLinks[0].destinationNodeID;
            currentDialogueNode = currentLevelDialogue.dialogueNodes[currentNodePosition];
            // handle effects if any, display to UI etc.
            LoadCurrentNodeData();
        }
        else
        {
            // we can't advance the dialogue as it's a choice
        }
    }

    // Method to handle player responses via the keyboard inputs
    public void HandleKeyPressChoice(int optionNumberIn)
    {
        // optionNumberIn is zero-based. For example, 0 clicks the first button, and any value at
        // or past the button count is ignored.
        if (playerChoiceButtonList != null)
        {
            if (optionNumberIn < playerChoiceButtonList.Count)
            {
                // send method to response button
                PlayerResponseButtonScript thisResponseButtonScript = playerChoiceButtonList[optionNumberIn].GetComponent<PlayerResponseButtonScript>();
                if (thisResponseButtonScript != null)
                {
                    // Goes through the same click handler as a mouse press, so any interactability
                    // handling in the button script applies to key presses too.
                    thisResponseButtonScript.HandlePlayerResponseButtonClick();
                }
            }
        }
    }

    // Method to jump to a specific node
    public void JumpToNode(int destinationNodeIn)
    {
        Debug.Log("DialogueManager.JumpToNode. Method called. Destination Node is: " + destinationNodeIn);
        // -1 is the end-of-dialogue destination. Any other value is used as an index into
        // dialogueNodes.
        if (destinationNodeIn == -1)
        {
            // end dialogue
            EndDialogue();
        }
        else
        {
            currentNodePosition = destinationNodeIn;
            currentDialogueNode = currentLevelDialogue.dialogueNodes[currentNodePosition];
            // Reloading the node applies its effects again, so jumping back to a node with effects
            // repeats them.
            LoadCurrentNodeData();
        }        
    }

    // Method to find interactable prop scripts - run in a start coroutine function in Managers
    // because the interactable prop and door scripts haven't instantiated by the time this runs sometimes...

    public void FindInteractableProps()
    {
        // Cleared first so repeated calls do not add duplicate scripts.
        interactablePropScriptList.Clear();

        // Only active objects tagged DialogueInteractableProp are found. Props activated later are
        // missed until this runs again.
        GameObject[] interactablePropObjects = GameObject.FindGameObjectsWithTag("DialogueInteractableProp");
        Debug.Log("DialogueManager.FindInteractableProps. Number of interactable props found: " + interactablePropObjects.Length);

        for (int i = 0; i < interactablePropObjects.Length; i++)
        {
            // Each tagged object contributes its InteractablePropScript; an object without one
            // adds a null entry that later loops would fail on.
            interactablePropScriptList.Add(interactablePropObjects[i].GetComponent<InteractablePropScript>());
        }
    }

    // Method to handle interactable prop

    public void HandlePropInteraction(int propIDIn, int propInteractionIDIn)
    {
        Debug.Log("DialogueManager.HandlePropInteraction. Prop ID: " + propIDIn + " Prop interaction ID: " + propInteractionIDIn);
        // Every prop whose thisInteractablePropNumber matches receives the interaction; there is
        // no break, so duplicate numbers all react.
        for (int i = 0; i < interactablePropScriptList.Count; i++)
        {
            if (interactablePropScriptList[i].thisInteractablePropNumber == propIDIn)
            {
                interactablePropScriptList[i].InteractWithProp(propInteractionIDIn);
                Debug.Log("DialogueManager.HandlePropInteraction. Prop ID Found, interaction started");
            }
        }
    }

    // Method to disable important props (e.g doors) in the battlefield when combat ends (so player cannot click door and enter to leave area)

    public void DisableInteractableProps()
    {
        Debug.Log("DialogueManager.DisableInteractableProps. Method called: Number of props: " + interactablePropScriptList.Count);
        for (int i = 0; i < interactablePropScriptList.Count; i++)
        {
            // Calls DisableProp on every collected prop; reached through effect type 7.
            interactablePropScriptList[i].DisableProp();
        }
    }

    // Method to enable interactable props if needed (during config phase for example
    public void EnableInteractableProps()
    {
        Debug.Log("DialogueManager.EnableInteractableProps. Method called: Number of props: " + interactablePropScriptList.Count);
        // Despite the name, this does not touch interactablePropScriptList. It activates the
        // special prop group matching sceneConfiguration 0 to 4, skips a group that is null, and
        // does nothing for other configuration values.
        if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 0)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config0SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config0SpecialProps.SetActive(true);
            }
        }
        else if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 1)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config1SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config1SpecialProps.SetActive(true);
            }
        }
        else if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 2)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config2SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config2SpecialProps.SetActive(true);
            }
        }
        else if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 3)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config3SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config3SpecialProps.SetActive(true);
            }
        }
        else if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 4)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config4SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config4SpecialProps.SetActive(true);
            }
        }
    }

    // Method to disable story props if dialogue requires
    public void DisableStoryProps()
    {
        Debug.Log("DialogueManager.EnableInteractableProps. Method called: Number of props: " + interactablePropScriptList.Count);
        // Mirror of EnableInteractableProps: the same configuration-to-group mapping, but each
        // group is deactivated. Reached through effect type 31.
        if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 0)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config0SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config0SpecialProps.SetActive(false);
            }
        }
        else if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 1)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config1SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config1SpecialProps.SetActive(false);
            }
        }
        else if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 2)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config2SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config2SpecialProps.SetActive(false);
            }
        }
        else if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 3)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config3SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config3SpecialProps.SetActive(false);
            }
        }
        else if (uiManagerScript.battleControlScript.currentLevelMissionData.sceneConfiguration == 4)
        {
            if (uiManagerScript.battleControlScript.configurationProps.config4SpecialProps != null)
            {
                uiManagerScript.battleControlScript.configurationProps.config4SpecialProps.SetActive(false);
            }
        }
    }

    // Method to apply DialogueEffects (when a node has an effect, such as currency/reputation/item etc.
    public void ApplyNodeEffect(DialogueEffect nodeEffectIn)
    {
        // nodeEffect list is a list that contains all of the DialogueEffects that need to be applied (i.e 
        // If the dialogue node is founded on an amount of damange taken during the battle
        int effectType = nodeEffectIn.effectType;
        // numberEnemiesAffectedOrID means a count when applyEffectToSingleCharacter is false and a
        // list index when it is true. Several effect types below reuse it, and the other
        // DialogueEffect fields, for unrelated IDs and amounts.
        int numberEnemiesAffected = nodeEffectIn.numberEnemiesAffectedOrID;
        bool applyEffectToSingleCharacter = nodeEffectIn.applyEffectToSingleCharacter;

        bool effectsCriminalTeam = nodeEffectIn.effectsCriminalTeam;

        List<CharacterContainer> effectedCharacterContainerList;
        // effectsCriminalTeam picks the level's criminal containers, otherwise the level's ally
        // list; effect types 0 and 1 act on this list.
        if (effectsCriminalTeam)
        {
            effectedCharacterContainerList = gameDataScript.currentLevelCriminalContainerList;
        }
        else
        {
            effectedCharacterContainerList = gameDataScript.currentLevelAllyList;
        }

        // if character ID then we need to set the characters to apply effect..
        if (!applyEffectToSingleCharacter)
        {
            // Count normalisation: -1 means the whole list. Larger requests are capped at Count -
            // 1. For example, with 4 characters, -1 becomes 4 and a request for 10 becomes 3.
            // Single-character mode leaves the index unchanged.
            if (numberEnemiesAffected == -1)
            {
                numberEnemiesAffected = effectedCharacterContainerList.Count;
            }
            else if (numberEnemiesAffected > effectedCharacterContainerList.Count - 1)
            {
                numberEnemiesAffected = effectedCharacterContainerList.Count - 1;
            }
        }

        Debug.Log("DialogueManager.ApplyNodeEffect. Method called. Effect type: " + effectType + " number effected: " + numberEnemiesAffected);
        // Dispatch on effectType; every value not handled below is logged as an error and
        // otherwise ignored.
        if (effectType == 0)
        {
            ApplyDialogueStatusEffect(effectedCharacterContainerList, nodeEffectIn.statusEffectNumber, numberEnemiesAffected, effectsCriminalTeam, applyEffectToSingleCharacter);
        }
        else if (effectType == 25)
        {
            // set node to redundant - no more interrogation
            uiManagerScript.victoryDefeatConditionManager.interrogationPossible = false;
        }
        else if (effectType == 32)
        {
            // Drop the loot of the matching enemy
            for (int i = 0; i < gameDataScript.currentLevelCriminalContainerList.Count; i++)
            {
                // The target enemy is matched by comparing criminalID with the effect's
                // repositionTileBonus field.
                if (gameDataScript.currentLevelCriminalContainerList[i].criminalID == nodeEffectIn.repositionTileBonus)
                {
                    CharacterContainer lootTargetContainer = gameDataScript.currentLevelCriminalContainerList[i];
                    // The enemy's selected items are added to its inventory before the drop, so
                    // both are included in the loot spilled on its current tile.
                    lootTargetContainer.charInventoryList.Add(lootTargetContainer.charSelectedItemsList);

                    StartCoroutine(uiManagerScript.battleControlScript.HandleEnemyLootDrop(lootTargetContainer,
                    lootTargetContainer.equippedArmor, lootTargetContainer.charInventoryList,
                    lootTargetContainer.characterMainScript.currentTile, 100.0f));
                }
            }
        }
        else if (effectType == 10)
        {
            // 10 and 11 move cash by damageAmount truncated to int. For example, 25.9 removes or
            // adds 25 and the notification shows the same figure.
            gameDataScript.ReduceCash((int)nodeEffectIn.damageAmount);
            uiManagerScript.notificationManager.InstantiateNotification("You lose €" + (int)nodeEffectIn.damageAmount, gameDataScript.allAlliesContainerList[0].smallPortait);
        }
        else if (effectType == 11)
        {
            gameDataScript.IncreaseCash((int)nodeEffectIn.damageAmount);
            uiManagerScript.notificationManager.InstantiateNotification("You gain €" + (int)nodeEffectIn.damageAmount, gameDataScript.allAlliesContainerList[0].smallPortait);
        }
        else if (effectType == 12)
        {
            // Adding a quantity of item to all alliance inventory
            Item thisItem = gameDataScript.itemDataBase.CopyAndReturnItem(nodeEffectIn.statusEffectNumber, nodeEffectIn.numberEnemiesAffectedOrID);
            gameDataScript.AddItemToAllyInventory(thisItem, gameDataScript.allAlliesContainerList[0].charInventoryList);

            uiManagerScript.notificationManager.InstantiateNotification("You gain " + nodeEffectIn.numberEnemiesAffectedOrID + " " + thisItem.name, gameDataScript.allAlliesContainerList[0].smallPortait);
        }
        else if (effectType == 13)
        {
            // Adding a bonus skill to all allies - this supports equipment / temp skill boosts as well to the player team
            int skillID = nodeEffectIn.statusEffectNumber;
            int skillBonus = nodeEffectIn.numberEnemiesAffectedOrID;
            for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++)
            {
                // 13: statusEffectNumber indexes each ally's skill list and
                // Enums.charSkillsStrings, and numberEnemiesAffectedOrID is added to
                // gainedSkillValue for every ally in the level.
                gameDataScript.currentLevelAllyList[i].charSkillList[skillID].gainedSkillValue += skillBonus;
            }

            uiManagerScript.notificationManager.InstantiateNotification("Your team gains " + skillBonus + " " + Enums.charSkillsStrings[skillID], gameDataScript.allAlliesContainerList[0].smallPortait);
        }
        else if (effectType == 30)
        {
            Debug.Log("DialogueManager.SetupDuel. Method called.");
            // 30 passes statusEffectNumber and numberEnemiesAffectedOrID straight to
            // battleControlScript.SetupDuel.
            uiManagerScript.battleControlScript.SetupDuel(nodeEffectIn.statusEffectNumber, nodeEffectIn.numberEnemiesAffectedOrID);
        }
        else if (effectType == 3)
        {
            int contractorID = nodeEffectIn.forcedContractorBehaviourID;
            Debug.Log("DialogueManager.ApplyNodeEffect. Forced non lethal for contractor ID: " + contractorID);
            for (int i = 0; i < effectedCharacterContainerList.Count; i++)
            {
                // 3: player team members whose contractorID equals forcedContractorBehaviourID
                // have their non-lethal lock cleared and their combat mode switched to non-lethal.
                if (uiManagerScript.battleControlScript.playerTeamList[i].charContainer.contractorID == contractorID)
                {
                    Debug.Log("DialogueManager.ApplyNodeEffect. Contractor found. Non lethal mode set");
                    uiManagerScript.battleControlScript.playerTeamList[i].charContainer.nonLethalModeLocked = false;
                    uiManagerScript.battleControlScript.playerTeamList[i].combatModeIsLethal = false;
                }
            }
        }
        else if (effectType == 2)
        {
            Debug.Log("DialogueManager.ApplyNodeEffect. Guaranteed Reposition is effect. Bonus tiles: " + nodeEffectIn.repositionTileBonus);
            // 2 and 6 only set flags on the reposition manager; EndDialogue reads them when a
            // pre-combat conversation finishes.
            uiManagerScript.tacticalRepositionManager.isGuaranteedReposition = true;
            uiManagerScript.tacticalRepositionManager.bonusRepositionTiles = nodeEffectIn.repositionTileBonus;
        }
        else if (effectType == 6)
        {
            Debug.Log("DialogueManager.ApplyNodeEffect. Block repositioning is effect. ");
            uiManagerScript.tacticalRepositionManager.blockRepositioning = true;

            // Notify the player that repositioning is blocked
            uiManagerScript.notificationManager.InstantiateNotification("Repositioning Blocked", uiManagerScript.statusEffectInfoManager.spriteList[0]);
        }
        else if (effectType == 1)
        {
            Debug.Log("DialogueManager.ApplyNodeEffect. damage amt: " + nodeEffectIn.damageAmount);
            // 1 passes damageAmount as a percentage to ApplyDialogueDamage, with the count or
            // index normalised above.
            ApplyDialogueDamage(effectedCharacterContainerList, nodeEffectIn.damageAmount, numberEnemiesAffected, effectsCriminalTeam, applyEffectToSingleCharacter);
        }
        else if (effectType == 5)
        {
            // This controls when an enemy is scripted to be incapacitated.
            Debug.Log("DialogueManager.ApplyNodEffect. Knocking out enemy with criminal ID: " + nodeEffectIn.numberEnemiesAffectedOrID);
            // 5 knocks out the first enemy whose criminalID matches numberEnemiesAffectedOrID and
            // stops there.
            for (int i = 0; i < gameDataScript.currentLevelCriminalContainerList.Count; i++)
            {
                if (gameDataScript.currentLevelCriminalContainerList[i].criminalID == nodeEffectIn.numberEnemiesAffectedOrID)
                {
                    Debug.Log("DialogueManager.ApplyNodEffect. Knocking enemy with criminal ID: " + nodeEffectIn.numberEnemiesAffectedOrID);
                    gameDataScript.currentLevelCriminalContainerList[i].ApplyKnockout();
                    break;
                }
            }
        }
        else if (effectType == 18)
        {
            // This controls when an enemy is scripted to be removed.
            Debug.Log("DialogueManager.ApplyNodEffect. Removing enemy with criminal ID: " + nodeEffectIn.numberEnemiesAffectedOrID);
            for (int i = 0; i < gameDataScript.currentLevelCriminalContainerList.Count; i++)
            {
                if (gameDataScript.currentLevelCriminalContainerList[i].criminalID == nodeEffectIn.numberEnemiesAffectedOrID)
                {
                    Debug.Log("DialogueManager.ApplyNodEffect. Removed enemy with criminal ID: " + nodeEffectIn.numberEnemiesAffectedOrID);
                    // 18 and 22 differ only in the second flag passed to ReportCriminalKODeath and
                    // the notification text. The first matching enemy is reported, then removed
                    // from play.
                    uiManagerScript.battleControlScript.ReportCriminalKODeath(gameDataScript.currentLevelCriminalContainerList[i], false);
                    gameDataScript.currentLevelCriminalContainerList[i].RemoveCharacterFromPlay();
                    uiManagerScript.notificationManager.InstantiateNotification("1 enemy has been neutralised!", gameDataScript.allAlliesContainerList[0].smallPortait);
                    break;
                }
            }
        }
        else if (effectType == 22)
        {
            // This controls when an enemy is scripted to be removed.
            Debug.Log("DialogueManager.ApplyNodEffect. Removing enemy with criminal ID: " + nodeEffectIn.numberEnemiesAffectedOrID);
            for (int i = 0; i < gameDataScript.currentLevelCriminalContainerList.Count; i++)
            {
                if (gameDataScript.currentLevelCriminalContainerList[i].criminalID == nodeEffectIn.numberEnemiesAffectedOrID)
                {
                    Debug.Log("DialogueManager.ApplyNodEffect. Removed enemy with criminal ID: " + nodeEffectIn.numberEnemiesAffectedOrID);
                    uiManagerScript.battleControlScript.ReportCriminalKODeath(gameDataScript.currentLevelCriminalContainerList[i], true);
                    gameDataScript.currentLevelCriminalContainerList[i].RemoveCharacterFromPlay();
                    uiManagerScript.notificationManager.InstantiateNotification("1 enemy has been killed!", gameDataScript.allAlliesContainerList[0].smallPortait);
                    break;
                }
            }
        }
        
        else if (effectType == 21)
        {
            // 21 relocates the whole player team; see MovePlayerTeamToAlternateStartPoint.
            MovePlayerTeamToAlternateStartPoint();
        }
        else if (effectType == 19)
        {
            Debug.Log("DialogueManager.ApplyNodeEffect. Time to pass is: " + nodeEffectIn.forcedContractorBehaviourID);
            // 19 stores forcedContractorBehaviourID as additional mission minutes, replacing any
            // earlier value rather than adding to it.
            uiManagerScript.battleControlScript.additionalMissionTimeMinutes = nodeEffectIn.forcedContractorBehaviourID;
        }
        else if (effectType == 7)
        {
            // This method is for dialogues that happen after the start config phase (does not need to be called during the config phase... as
            // the player cannot open and pass through doors at that stage.
            DisableInteractableProps();
        }
        else if (effectType == 23)
        {
            // This method is for dialogues that happen after the start config phase (does not need to be called during the config phase... as
            // the player cannot open and pass through doors at that stage.
            EnableInteractableProps();
        }
        else if (effectType == 31)
        {
            // This method is for dialogues that happen after the start config phase (does not need to be called during the config phase... as
            // the player cannot open and pass through doors at that stage.
            DisableStoryProps();
        }
        else if (effectType == 24)
        {
            // Go through map data tiles and add full cover to tiles with the compass point ID
            uiManagerScript.battleControlScript.mapDataScript.FactorStructuresIntoDataLayer();
            // 24: structures are factored into the map data layer first, then compass point cover
            // is applied to the tiles.
            uiManagerScript.battleControlScript.mapDataScript.SetTileCompassPointCover();
        }
        else if (effectType == 8)
        {
            // locate the game objects (held in the currentLevelMission Data)
            GameObject[] initialStructures = GameObject.FindGameObjectsWithTag("PostStartForcedWalkable");
            List<StructureScript> structScriptList = new List<StructureScript>();
            for (int i = 0; i < initialStructures.Length; i++)
            {
                structScriptList.Add(initialStructures[i].GetComponent<StructureScript>());
            }

            Debug.Log("DialogueManager.ApplyNodeDialogueEffect. Change Walkable. No objects found: " + initialStructures.Length + 
                " structure scripts: " + structScriptList.Count + " make tiles walkable: " + nodeEffectIn.makeTilesWalkable);
            if (nodeEffectIn.makeTilesWalkable)
            {
                // pass this information to the map data script
                uiManagerScript.battleControlScript.mapDataScript.FactorForcedWalkableAreasIntoDataLayerExternalMap(structScriptList, true);
            }
        }
        else if (effectType == 9)
        {
            // N.B. NO ALERT FOR POLICE TAKING ISSUE WITH REWARD MONEY
            gameDataScript.allAlliesContainerList[0].reputation += (int)nodeEffectIn.damageAmount;
            // 9 adds the signed amount, truncated to int, to the first ally container's
            // reputation. Negative values take the else branch and show the absolute value as a
            // loss, and zero also reports as a loss of 0.
            if (nodeEffectIn.damageAmount > 0)
            {
                uiManagerScript.notificationManager.InstantiateNotification("You gain " + (int)nodeEffectIn.damageAmount + " Reputation", gameDataScript.allAlliesContainerList[0].smallPortait);
            }
            else
            {
                uiManagerScript.notificationManager.InstantiateNotification("You lose " + (int)Mathf.Abs(nodeEffectIn.damageAmount) + " Reputation", gameDataScript.allAlliesContainerList[0].smallPortait);
            }
        } // Character Relationship Positive
        else if (effectType == 14)
        {
            Debug.Log("DialogueManager.ApplyNodeEffect. Increase ally relationship. Elements in player team: " + uiManagerScript.battleControlScript.playerTeamList.Count + " requested ally ID: " + nodeEffectIn.numberEnemiesAffectedOrID);
            for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
            {
                Debug.Log("DialogueManager.ApplyNodeEffect. " + i + " id: " + uiManagerScript.battleControlScript.playerTeamList[i].charContainer.contractorID);
                // 14 and 15 both pass statusEffectNumber to AdjustRelationship for the team member
                // whose contractorID matches numberEnemiesAffectedOrID. Only the notification
                // wording differs, so the sign of the change comes from the stored number.
                if (uiManagerScript.battleControlScript.playerTeamList[i].charContainer.contractorID == nodeEffectIn.numberEnemiesAffectedOrID)
                {
                    CharacterContainer ally = uiManagerScript.battleControlScript.playerTeamList[i].charContainer;
                    ally.AdjustRelationship(nodeEffectIn.statusEffectNumber);

                    uiManagerScript.notificationManager.InstantiateNotification("Your relationship with " + ally.characterName + " has increased by " + nodeEffectIn.statusEffectNumber, ally.smallPortait);

                    Debug.Log("DialogueManager.ApplyNodeEffect. Increasing ally relationship with " + ally.characterName + " by " + nodeEffectIn.statusEffectNumber);
                }
            }
        }
        // 15 - Character Relationship Negative
        else if (effectType == 15)
        {
            Debug.Log("DialogueManager.ApplyNodeEffect. Decrease ally relationship");
            for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
            {
                if (uiManagerScript.battleControlScript.playerTeamList[i].charContainer.contractorID == nodeEffectIn.numberEnemiesAffectedOrID)
                {
                    CharacterContainer ally = uiManagerScript.battleControlScript.playerTeamList[i].charContainer;
                    ally.AdjustRelationship(nodeEffectIn.statusEffectNumber);

                    uiManagerScript.notificationManager.InstantiateNotification("Your relationship with " + ally.characterName + " has decreased by " + nodeEffectIn.statusEffectNumber, ally.smallPortait);

                    Debug.Log("DialogueManager.ApplyNodeEffect. Decreasing ally relationship with " + ally.characterName + " by " + nodeEffectIn.statusEffectNumber);
                }
            }
        }
        else if (effectType == 16)
        {
            // This method is for things like reporters arriving at the scene or others scripted as additional
            // characters to spawn.
            Debug.Log("DialogueManager.ApplyNodeEffect. Spawning additional characters. Count: " + uiManagerScript.battleControlScript.currentLevelMissionData.additionalCharacterSpawns.Count + " /  number of tiles: " + uiManagerScript.battleControlScript.additionalEnemyStartTiles.Count);
            // 16 pairs spawn i with additionalEnemyStartTiles[i], using x and y as the tile and z
            // as a further spawn argument. There must be at least as many start tiles as spawns.
            for (int i = 0; i < uiManagerScript.battleControlScript.currentLevelMissionData.additionalCharacterSpawns.Count; i++)
            {
                Vector3 spawnPosition = uiManagerScript.battleControlScript.additionalEnemyStartTiles[i];

                uiManagerScript.battleControlScript.SpawnCharacter((int)spawnPosition.x, (int)spawnPosition.y,uiManagerScript.battleControlScript.currentLevelMissionData.additionalCharacterSpawns[i], 1, (int)spawnPosition.z, false, true);
            }
        }
        // INJUR PLAYER TEAM
        else if (effectType == 17)
        {
            // This method is for giving player characters an additional injury.
            // -1 injures every ally, otherwise the given number of allies is injured
            Debug.Log("DialogueManager.ApplyNodeEffect. Spawning additional characters. Count: " + uiManagerScript.battleControlScript.currentLevelMissionData.additionalCharacterSpawns.Count + " /  number of tiles: " + uiManagerScript.battleControlScript.additionalEnemyStartTiles.Count);

            // 17: forcedContractorBehaviourID -1 injures every team member. Otherwise the first N
            // members in team order are injured; for example, 2 with a team of 4 injures members 0
            // and 1.
            int injureNumber = nodeEffectIn.forcedContractorBehaviourID;
            for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
            {
                if (nodeEffectIn.forcedContractorBehaviourID == -1)
                {
                    gameDataScript.injuryDataScript.AddInjuryToCharacter(uiManagerScript.battleControlScript.playerTeamList[i].charContainer.charInjuries);
                    uiManagerScript.notificationManager.InstantiateNotification(uiManagerScript.battleControlScript.playerTeamList[i].charContainer.characterName + " has been injured",
                        uiManagerScript.battleControlScript.playerTeamList[i].charContainer.smallPortait);
                }
                else if (injureNumber > 0)
                {
                    gameDataScript.injuryDataScript.AddInjuryToCharacter(uiManagerScript.battleControlScript.playerTeamList[i].charContainer.charInjuries);
                    injureNumber--;
                    uiManagerScript.notificationManager.InstantiateNotification(uiManagerScript.battleControlScript.playerTeamList[i].charContainer.characterName + " has been injured",
                        uiManagerScript.battleControlScript.playerTeamList[i].charContainer.smallPortait);
                }
            }
        }
        else if (effectType == 20)
        {
            // 20, 26 and 27 differ only in the second argument, 3, 6 or 2, passed to
            // CheckIfIntelIsAvailableAsADialogueReward, and in their notification text.
            gameDataScript.CheckIfIntelIsAvailableAsADialogueReward(nodeEffectIn.forcedContractorBehaviourID,
                    3, true);
            uiManagerScript.notificationManager.InstantiateNotification("You have gained additional on a gang lieutenant", uiManagerScript.battleControlScript.playerTeamList[0].charContainer.smallPortait);
        }
        else if (effectType == 26)
        {
            gameDataScript.CheckIfIntelIsAvailableAsADialogueReward(nodeEffectIn.forcedContractorBehaviourID,
                    6, true);
            uiManagerScript.notificationManager.InstantiateNotification("You have gained additional on a gang boss", uiManagerScript.battleControlScript.playerTeamList[0].charContainer.smallPortait);
        }
        else if (effectType == 27)
        {
            gameDataScript.CheckIfIntelIsAvailableAsADialogueReward(nodeEffectIn.forcedContractorBehaviourID,
                    2, true);
            uiManagerScript.notificationManager.InstantiateNotification("You have gained additional, on a gang racket", uiManagerScript.battleControlScript.playerTeamList[0].charContainer.smallPortait);
        }  
        else if (effectType == 28)
        {
            // 28 appends forcedContractorBehaviourID to dialogueConditions. Only the first
            // appended value is read by the DialogueCondition0 routing test.
            uiManagerScript.battleControlScript.dialogueConditions.Add(nodeEffectIn.forcedContractorBehaviourID);
        }
        // Remove a temporary ally if present
        else if (effectType == 29)
        {
            Debug.Log("DialogueManager.ApplyNodeEffect. Remove Temp ally: " + effectType);
            RemoveTempAlly();
        }
        else
        {
            Debug.LogError("DialogueManager.ApplyNodeEffect. UNKNOWN NODE EFFECT: " + effectType);
        }
    }

    // Method to move player team to alternate start points (if more combat is needed)

    public void MovePlayerTeamToAlternateStartPoint()
    {
        // Team member i moves to altStartPosition[i], so that array needs at least one entry per
        // team member.
        for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
        {
            CharacterMainScript characterMainScript = uiManagerScript.battleControlScript.playerTeamList[i];

            int altXPos = (int)uiManagerScript.battleControlScript.altStartPosition[i].x;
            int altYPos = (int)uiManagerScript.battleControlScript.altStartPosition[i].y;

            // remove the player team member from the origin tile
            characterMainScript.currentTile.SetTileUnoccupied();

            // Move each player team member
            Vector3 alternativePositionVector = uiManagerScript.battleControlScript.mapDataScript.tileDataArray[altXPos, altYPos].tilePhysicalPosition;
            // Tile coordinates come from x and y of the alternate position; the world position
            // comes from that tile's tilePhysicalPosition.
            characterMainScript.transform.position = alternativePositionVector;
            characterMainScript.currentTilePosition = new Vector2(altXPos, altYPos);

            // update character tile and cover information
            characterMainScript.currentTile = uiManagerScript.battleControlScript.mapDataScript.tileDataArray[altXPos, altYPos];
            // Cover and full-cover movement options are recalculated only after currentTile points
            // at the new tile, since they depend on it.
            characterMainScript.GetCoverLevel(true);

            characterMainScript.GetFullCoverMovementOpportunityTiles();

            // update the tiledataarray
            uiManagerScript.battleControlScript.mapDataScript.tileDataArray[altXPos, altYPos].isOccupied = true;
            // The new tile is marked occupied and linked back to its occupant last, after the
            // character is fully placed.
            uiManagerScript.battleControlScript.mapDataScript.tileDataArray[altXPos, altYPos].occupantScript = characterMainScript;
        }

        // Move camera to player team leader position
        uiManagerScript.battleControlScript.cameraControlScript.target = uiManagerScript.battleControlScript.playerTeamList[0].gameObject.transform;
        uiManagerScript.battleControlScript.cameraControlScript.GetRequiredCameraPosition(-999, -999, -999);
    }

    // Method for temporary ally removal. To be set with time passing node effect
    public void RemoveTempAlly()
    {
        Debug.Log("DialogueManager.RemoveTempAlly. Method called.");
        // run through the current level allies and check for a temp ally
        for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++)
        {
            if (gameDataScript.currentLevelAllyList[i].isTemporaryCharacter)
            {
                Debug.Log("DialogueManager.RemoveTempAlly. Temp ally removed at " + i + " from current allies");
                // Decrementing i after RemoveAt makes the loop re-check the element that shifted
                // into this slot, so consecutive temporary allies are all removed.
                gameDataScript.currentLevelAllyList.RemoveAt(i);
                i--;
            }
        }

        // also do the same for the player team...
        for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
        {
            if (uiManagerScript.battleControlScript.playerTeamList[i].charContainer.isTemporaryCharacter)
            {
                Debug.Log("DialogueManager.RemoveTempAlly. Temp ally removed at " + i + " from player team list");
                // Same removal for the battle team. Only the list entries are removed; the
                // characters' GameObjects are not destroyed here.
                uiManagerScript.battleControlScript.playerTeamList.RemoveAt(i);
                i--;
            }
        }
    }

    public void ApplyDialogueStatusEffect(List<CharacterContainer> effectedCharacterContainerListIn, int statusEffectNumber, int numberAffectedOrId, 
        bool effectsCriminalTeam, bool appliedToSingleCharacterIn)
    {
        Debug.Log("DialogueManager.ApplyDialogueStatusEffect. Method called. Status Effect No: " + statusEffectNumber + " effects criminal team: " 
            + effectsCriminalTeam + " applied to 1 char: " + appliedToSingleCharacterIn);

        // Ensures only one notification is shown per call, however many characters are affected.
        bool statusEffectAdded = false;

        int startPos = 0;

        string numberPrefix = string.Empty;

        // Cater for if a single character is affected
        if (!appliedToSingleCharacterIn)
        {
            // Group mode: the loop covers indices 0 up to the count, and the prefix shows that
            // count, for example "3 Enemies Distracted".
            numberPrefix = numberAffectedOrId + " ";
        }
        else
        {
            // Single mode: the loop is narrowed to the one index. For example, index 2 gives
            // startPos 2 and an end of 3, so only character 2 is touched and the prefix is "1 ".
            startPos = numberAffectedOrId;
            numberAffectedOrId++;
            numberPrefix = "1 ";
        }

        for (int i = startPos; i < numberAffectedOrId; i++)
        {
            // Indices past the list are skipped. If the single index is out of range, nothing
            // happens and no notification is shown.
            if (i < effectedCharacterContainerListIn.Count)
            {
                // Handled status numbers are 0, 1, 2 and 7; each also picks the matching entry of
                // statusEffectInfoManager.spriteList. Any other number changes nothing.
                if (statusEffectNumber == 0)
                {
                    if (!statusEffectAdded)
                    {
                        statusEffectAdded = true;
                        if (effectsCriminalTeam)
                        {
                            uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Enemies Distracted", uiManagerScript.statusEffectInfoManager.spriteList[0]);
                        }
                        else
                        {
                            uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Vigilantes Distracted", uiManagerScript.statusEffectInfoManager.spriteList[0]);
                        }
                    }

                    effectedCharacterContainerListIn[i].ApplyDistractedStatusEffect(0f);

                }
                else if (statusEffectNumber == 1)
                {
                    if (!statusEffectAdded)
                    {
                        statusEffectAdded = true;
                        if (effectsCriminalTeam)
                        {
                            uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Enemies Demoralised", uiManagerScript.statusEffectInfoManager.spriteList[1]);
                        }
                        else
                        {
                            uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Vigilantes Demoralised", uiManagerScript.statusEffectInfoManager.spriteList[1]);
                        }
                    }

                    effectedCharacterContainerListIn[i].ApplyDemoralisedStatusEffect(0f);
                    // Demoralised and high morale are followed by RecalculateCharacter, so their
                    // effect on derived values takes hold at once; distracted and weakness found
                    // are not recalculated here.
                    gameDataScript.RecalculateCharacter(effectedCharacterContainerListIn[i], true);
                }
                else if (statusEffectNumber == 2)
                {
                    if (!statusEffectAdded)
                    {
                        statusEffectAdded = true;
                        if (effectsCriminalTeam)
                        {
                            uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Enemies' Weaknesses Found", uiManagerScript.statusEffectInfoManager.spriteList[2]);
                        }
                        else
                        {
                            uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Vigilantes' Weaknesses Revealed", uiManagerScript.statusEffectInfoManager.spriteList[2]);
                        }
                    }

                    effectedCharacterContainerListIn[i].ApplyWeaknessFoundStatusEffect(0f);
                }
                else if (statusEffectNumber == 7)
                {
                    if (!statusEffectAdded)
                    {
                        statusEffectAdded = true;
                        if (effectsCriminalTeam)
                        {
                            uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Enemies Morale Increased", uiManagerScript.statusEffectInfoManager.spriteList[7]);
                        }
                        else
                        {
                            uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Vigilantes Morale Increased", uiManagerScript.statusEffectInfoManager.spriteList[7]);
                        }
                    }

                    effectedCharacterContainerListIn[i].ApplyHighMoralStatusEffect(0f);
                    gameDataScript.RecalculateCharacter(effectedCharacterContainerListIn[i], true);
                }
            }
        }

    }

    /// <summary>
    /// Same count and index handling as ApplyDialogueStatusEffect, but every selected character
    /// loses damagePercentToApplyIn percent of health. The notification reuses spriteList[0].
    /// </summary>
    public void ApplyDialogueDamage(List<CharacterContainer> effectedCharacterContainerListIn, float damagePercentToApplyIn, int numberAffectedOrId, 
        bool effectsCriminalTeam, bool appliedToSingleCharacterIn)
    {
        Debug.Log("DialogueManager.ApplyDialogueDamage. Method called. Damage: " + damagePercentToApplyIn + " effects criminal team: "
            + effectsCriminalTeam + " applied to 1 char: " + appliedToSingleCharacterIn);

        bool statusEffectAdded = false;

        int startPos = 0;

        string numberPrefix = string.Empty;

        // Cater for if a single character is affected
        if (!appliedToSingleCharacterIn)
        {
            numberPrefix = numberAffectedOrId + " ";
        }
        else
        {
            startPos = numberAffectedOrId;
            numberAffectedOrId++;
            numberPrefix = "1 ";
        }

        for (int i = startPos; i < numberAffectedOrId; i++)
        {
            if (i < effectedCharacterContainerListIn.Count)
            {
                if (!statusEffectAdded)
                {
                    statusEffectAdded = true;

                    if (effectsCriminalTeam)
                    {
                        uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Enemies Damaged", uiManagerScript.statusEffectInfoManager.spriteList[0]);
                    }
                    else
                    {
                        uiManagerScript.notificationManager.InstantiateNotification(numberPrefix + "Vigilantes Damaged", uiManagerScript.statusEffectInfoManager.spriteList[0]);
                    }
                }

                // The percentage is passed unchanged to ReduceCharactersHealthByPassedPercent,
                // which decides how it is applied.
                effectedCharacterContainerListIn[i].ReduceCharactersHealthByPassedPercent(damagePercentToApplyIn);
                
            }
        }
    }

    public bool CheckIfPlayerChoiceAdvantageRequisiteMet(DialogueAdvantageRequisite responseRequisiteIn)
    {
        int requisiteType = responseRequisiteIn.requisiteType;
        int requisiteID = responseRequisiteIn.requisiteID;
        int requisiteQuantity = responseRequisiteIn.requisiteQuantity;
        int minimumTeamSize = responseRequisiteIn.minimumTeamSize;

        // if a minimum team size is required and the team size is not met - then lock out this option
        if (gameDataScript.currentLevelAllyList.Count >= minimumTeamSize)
        {
            if (requisiteType == 2)
            {
                // Player must have cash to pay to unlock this response...
                if (gameDataScript.cash >= requisiteQuantity)
                {
                    Debug.Log("DialogueManager.CheckIfPlayerChoiceAdvantageRequisiteMet. Cash req met");
                    return true;
                }
                else
                {
                    Debug.Log("DialogueManager.CheckIfPlayerChoiceAdvantageRequisiteMet. Cash req NOT met");
                    return false;
                }
            }
            else if (requisiteType == 3)
            {
                // Player must have enough reputation to unlock this response
                // Reputation is kept in first ally container
                if (gameDataScript.currentLevelAllyList[0].reputation > requisiteQuantity)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            } // N.B - No additional checks required as same ally allies have mutliple forced non lethal options
            else if (requisiteType == 4)
            {
                // Type 4 passes whenever the team size test passes.
                return true;
            }
            else
            {
                Debug.Log("DialogueManager.CheckIfPlayerChoiceAdvantageRequisiteMet. Checking skill/stat requisites");
                // Player must have a minimum stat-skill to unlock this dialogue choice. It's probably not a good idea, but this check will check each ally in the team to see if the 
                // skill check works for them
                for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++)
                {
                    CharacterContainer thisChar = gameDataScript.currentLevelAllyList[i];
                    if (!thisChar.isTemporaryCharacter)
                    {
                        if (requisiteType == 1)
                        {
                            // This is a skill requisite
                            if (thisChar.charSkillList[requisiteID].finalSkillValue >= requisiteQuantity)
                            {
                                return true;
                            }
                        }
                        // requisite type is a stat
                        else if (requisiteType == 0)
                        {
                            // This is a stat requisite
                            if (thisChar.charStatsList[requisiteID].finalStatValue >= requisiteQuantity)
                            {
                                return true;
                            }
                        }
                    }
                }
                // No permanent ally met the skill or stat threshold, or the type was not 0 or 1.
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    // Method to clear the response button list so that we can restart it (i.e change the text depending upon dialogue effects etc.)
    public void DestroyInstantiatedResponseButtons()
    {
        // Walks from the end and destroys each GameObject; the list keeps its entries, so it still
        // holds references to the destroyed objects afterwards.
        for (int i = instantiatedResponseButtonList.Count - 1; i >= 0; i--)
        {
            Destroy(instantiatedResponseButtonList[i]);
        }
    }
}
