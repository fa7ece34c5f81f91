/*
 * Plain data record for a character perk: identity, texts, unlock state, selection requirements
 * and, for active perks, AP cost and cooldown. The two constructors differ only in whether AP cost
 * and cooldown are supplied. The shorter one sets both to -1, the value the field comment gives
 * for a passive perk. Requirements are only stored here; nothing in this class checks them.
 */
using UnityEngine;

public class Perk
{
    public int perkNumber;
    public int perkType;

    /// <summary>
    /// Only stored by the constructors; this class never reads it.
    /// </summary>
    public int perkAvailableTo;//this is a bit invisible unless we find a way to show on GUI. makes 'upgrade me' button appear / disappear

    public bool perkUnlocked;

    public string perkName;

    public string perkEffect;//this specifies the numerical value of the perk effect (eg +10%)

    public string perkDescription;

    public int activePerkCooldownTurns;

    public int activePerkAPCost;//-1 if passive perk

    public int perkUseType;

    public int minimumCharacterLevel;

    //vector3 slot 0-30 for requirements
    public int reqPerkNumber;//perks prior to this one that are required before one can select the perk

    public int reqStatNumber;

    public int reqStatAmount;

    public int reqSkillNumber;

    public int reqSkillAmount;

    /// <summary>
    /// Stored as given; this class does not interpret its components.
    /// </summary>
    public Vector3 onceOffPerkBonusVector;

    public Perk(int perkNumberIn, string perkNameIn, int perkTypeIn, int perkAvailableToIn, string perkEffectIn, bool perkUnlockedIn, int minimumCharacterLevelIn, int reqPerkNumberIn,
        int reqStatNumberIn, int reqStatAmountIn, int reqSkillNumberIn, int reqSkillAmountIn, Vector3 onceOffPerkBonusVectorIn, string perkdescriptionIn, int perkUseTypeIn)
    {
        perkNumber = perkNumberIn;

        perkName = perkNameIn;
        perkType = perkTypeIn;
        perkAvailableTo = perkAvailableToIn;
        perkEffect = perkEffectIn;
        perkUnlocked = perkUnlockedIn;
        perkDescription = perkdescriptionIn;

        // The shorter constructor marks the perk passive by giving both active-perk fields -1.
        activePerkAPCost = -1;
        activePerkCooldownTurns = -1;

        minimumCharacterLevel = minimumCharacterLevelIn;

        reqPerkNumber = reqPerkNumberIn;
        reqStatNumber = reqStatNumberIn;
        reqStatAmount = reqStatAmountIn;
        reqSkillNumber = reqSkillNumberIn;
        reqSkillAmount = reqSkillAmountIn;

        onceOffPerkBonusVector = onceOffPerkBonusVectorIn;

        perkUseType = perkUseTypeIn;//unused
    }

    /// <summary>
    /// Overload for active perks. Its parameters follow the first constructor's, with AP cost and
    /// cooldown inserted before perkUseTypeIn.
    /// </summary>
    public Perk(int perkNumberIn, string perkNameIn, int perkTypeIn, int perkAvailableToIn, string perkEffectIn, bool perkUnlockedIn, int minimumCharacterLevelIn, int reqPerkNumberIn,
    int reqStatNumberIn, int reqStatAmountIn, int reqSkillNumberIn, int reqSkillAmountIn, Vector3 onceOffPerkBonusVectorIn, string perkdescriptionIn, int activePerkAPCostIn, int activePerkCooldownTurnsIn,
    int perkUseTypeIn)
    {
        perkNumber = perkNumberIn;

        perkName = perkNameIn;
        perkType = perkTypeIn;
        perkAvailableTo = perkAvailableToIn;
        perkEffect = perkEffectIn;
        perkUnlocked = perkUnlockedIn;
        perkDescription = perkdescriptionIn;

        activePerkCooldownTurns = activePerkCooldownTurnsIn;
        activePerkAPCost = activePerkAPCostIn;

        minimumCharacterLevel = minimumCharacterLevelIn;

        reqPerkNumber = reqPerkNumberIn;
        reqStatNumber = reqStatNumberIn;
        reqStatAmount = reqStatAmountIn;
        reqSkillNumber = reqSkillNumberIn;
        reqSkillAmount = reqSkillAmountIn;

        onceOffPerkBonusVector = onceOffPerkBonusVectorIn;

        perkUseType = perkUseTypeIn;//unused
    }
}
