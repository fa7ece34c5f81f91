using System.Collections.Generic;

// An operation an ally can be sent on: the skills (ids and amounts) it requires, the secondary skills that help, and how long it takes
public class AllyOperationClass
{
    public int operationType;
    public int durationInMinutes;
    public List<int> requiredSkillsID;
    public List<int> requiredSkillsAmount;
    public List<int> secondarySkillsID;
    public List<int> secondarySkillsAmount;
    public string operationDescription;

    public AllyOperationClass(int operationTypeIn, int durationInMinutesIn, List<int> requiredSkillsIDIn, List<int> requiredSkillsAmountIn, List<int> secondarySkillsIDIn, List<int> secondarySkillsAmountIn, string operationDescriptionIn)
    {
        operationType = operationTypeIn;
        durationInMinutes = durationInMinutesIn;
        requiredSkillsID = requiredSkillsIDIn;
        requiredSkillsAmount = requiredSkillsAmountIn;
        secondarySkillsID = secondarySkillsIDIn;
        secondarySkillsAmount = secondarySkillsAmountIn;
        operationDescription = operationDescriptionIn;
    }
}
