/*
 * A serializable record for one credits card. It holds a heading plus whichever content its type
 * needs: one string, one list, or two parallel lists. Each constructor fills only the fields for
 * its shape and leaves the rest null.
 */
using System.Collections.Generic;

[System.Serializable]

public class CreditsObject
{
    public enum creditTypes
    {
        singleCredit,
        listCredit,
        doubleListCredit,
        fiveColumn
    };

    public CreditsObject(int creditTypeIn, string creditHeadingIn, string singleCreditStringIn)
    {
        creditType = creditTypeIn;
        creditHeading = creditHeadingIn;
        singleCreditString = singleCreditStringIn;
    }


    public CreditsObject(int creditTypeIn, string creditHeadingIn, List<string> creditListIn)
    {
        creditType = creditTypeIn;
        creditHeading = creditHeadingIn;
        creditList = creditListIn;
    }

    public CreditsObject(int creditTypeIn, string creditHeadingIn, List<string> creditListIn, List<string> doubleCreditListIn)
    {
        creditType = creditTypeIn;
        creditHeading = creditHeadingIn;
        creditList = creditListIn;
        doubleCreditList = doubleCreditListIn;
    }

    /// <summary>
    /// Stored as an int that callers cast from creditTypes. The display code compares it against 0
    /// to 3, so the enum order must stay as declared.
    /// </summary>
    public int creditType;

    public string creditHeading;

    public string singleCreditString;

    public List<string> creditList;

    public List<string> doubleCreditList;


}
