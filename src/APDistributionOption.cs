/*
 * Holds one way of spending action points: chosen use modes, leftover points and attack count; the
 * second constructor copies another option.
 */
using System.Collections.Generic;
using UnityEngine;

public class APDistributionOption
{
    public List<int> selectedUseMode;
    public int leftoverAP;
    public int numberOfAttacks;

    public APDistributionOption(List<int> selectedUseModeIn, int leftoverAPIn, int numberOfAttacksIn)
    {
        selectedUseMode = selectedUseModeIn;
        leftoverAP = leftoverAPIn;
        numberOfAttacks = numberOfAttacksIn;
    }

    public APDistributionOption(APDistributionOption apDistributionObjectIn)
    {
        // Only the list reference is copied, so both objects share one list.
        selectedUseMode = apDistributionObjectIn.selectedUseMode;
        leftoverAP = apDistributionObjectIn.leftoverAP;
        numberOfAttacks = apDistributionObjectIn.numberOfAttacks;
    }

}
