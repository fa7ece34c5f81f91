/*
 * Shows a looping credits slideshow, one card at a time. InitialiseCreditObjects must first build
 * creditsObjectList. RollCredits is run as a coroutine and repeatedly calls LoadCreditPositionText
 * for the current index. Around each card it fades the text in and out through creditsFadeScript.
 * LoadCreditPositionText picks which Text fields to fill from the card's creditType and blanks the
 * others. creditsPosition is the shared state between the two: the coroutine advances and wraps
 * it, and the loader reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreditsScript : MonoBehaviour
{

    public Text creditsHeading;
    public Text creditSingleTypeText;
    public Text creditDoubleTypeTextA;
    public Text creditDoubleTypeTextB;

    /// <summary>
    /// Indexed with k % 5 for five-column cards, so it needs at least five Text entries. The
    /// backerCreditColumn fields are cleared directly by the other card types.
    /// </summary>
    public List<Text> backerCreditList;
    public Text backerCreditColumn1;
    public Text backerCreditColumn2;
    public Text backerCreditColumn3;
    public Text backerCreditColumn4;
    public Text backerCreditColumn5;

    public GameObject additionalArtTitle;
    public GameObject additionalArtworkName;

    public FadeUIScript creditsFadeScript;

    /// <summary>
    /// The list order is the display order. Index 1 also controls the extra artwork labels in
    /// RollCredits.
    /// </summary>
    public List<CreditsObject> creditsObjectList;

    /// <summary>
    /// Index of the card being shown. It runs from 0 to Count - 1 and then wraps back to 0.
    /// </summary>
    public int creditsPosition;

    /// <summary>
    /// Read only at the top of each cycle, so clearing it lets the current card finish its full
    /// hold and fade-out first.
    /// </summary>
    public bool isRollingCredits;

    /// <summary>
    /// Each card takes 6 seconds after a 1-second start delay: 4 seconds visible, including the 0.5
    /// fade-in, then 2 seconds after the fade-out begins. An empty or unbuilt list fails on the
    /// first LoadCreditPositionText call.
    /// </summary>
    public IEnumerator RollCredits()
    {
        yield return new WaitForSeconds(1.0f);


        isRollingCredits = true;

        while (isRollingCredits)
        {
            // The text is swapped while the previous card is already faded out, so the change is
            // never seen.
            LoadCreditPositionText();
            creditsFadeScript.SetupFadeIn(0.5f, 0.0f);

            yield return new WaitForSeconds(4.0f);

            creditsFadeScript.SetupFadeOut(0.5f, 0.0f);

            yield return new WaitForSeconds(2.0f);

            // The last valid index is Count - 1. With the seven cards built by
            // InitialiseCreditObjects, position 6 wraps to 0.
            if (creditsPosition < creditsObjectList.Count - 1)
            {
                creditsPosition++;

                // The artwork labels appear only alongside card 1, which InitialiseCreditObjects
                // fills with the art director credit. Every other advance hides them.
                if (creditsPosition == 1)
                {
                    additionalArtTitle.SetActive(true);
                    additionalArtworkName.SetActive(true);
                }
                else
                {
                    additionalArtTitle.SetActive(false);
                    additionalArtworkName.SetActive(false);
                }
            }
            else
            {
                // Wrapping leaves the artwork labels as the previous advance set them.
                creditsPosition = 0;

            }
        } // End of while (isRollingCredits) loop

    }

    /// <summary>
    /// Fills the on-screen Text fields from the card at creditsPosition. Type 0 uses the single
    /// text, type 1 stacks the list in the single text, type 2 uses two side-by-side texts, and
    /// type 3 spreads names across the backer columns. Any other type updates only the heading.
    /// </summary>
    public void LoadCreditPositionText()
    {
        creditsHeading.text = creditsObjectList[creditsPosition].creditHeading;

        // Type 0 is the singleCredit case, so every list field is blanked.
        if (creditsObjectList[creditsPosition].creditType == 0)
        {
            creditSingleTypeText.text = creditsObjectList[creditsPosition].singleCreditString;
            creditDoubleTypeTextA.text = string.Empty;
            creditDoubleTypeTextB.text = string.Empty;

            backerCreditColumn1.text = string.Empty;
            backerCreditColumn2.text = string.Empty;
            backerCreditColumn3.text = string.Empty;
            backerCreditColumn4.text = string.Empty;
            backerCreditColumn5.text = string.Empty;


        }
        else if (creditsObjectList[creditsPosition].creditType == 1)
        {
            // Reset before the loop because each name is appended with +=. A list of three names
            // gives three lines, each ending in a newline.
            creditSingleTypeText.text = string.Empty;

            for (int i = 0; i < creditsObjectList[creditsPosition].creditList.Count; i++)
            {
                creditSingleTypeText.text += creditsObjectList[creditsPosition].creditList[i] + "\n";

                creditDoubleTypeTextA.text = string.Empty;
                creditDoubleTypeTextB.text = string.Empty;

                backerCreditColumn1.text = string.Empty;
                backerCreditColumn2.text = string.Empty;
                backerCreditColumn3.text = string.Empty;
                backerCreditColumn4.text = string.Empty;
                backerCreditColumn5.text = string.Empty;
            }
        }
        else if (creditsObjectList[creditsPosition].creditType == 2)
        {
            // Both halves are reset before appending. Line i of the A text pairs with line i of
            // the B text, so the two lists must line up entry by entry.
            creditDoubleTypeTextA.text = string.Empty;
            creditDoubleTypeTextB.text = string.Empty;

            for (int i = 0; i < creditsObjectList[creditsPosition].creditList.Count; i++)
            {
                creditDoubleTypeTextA.text += creditsObjectList[creditsPosition].creditList[i] + "\n";
            }

            for (int j = 0; j < creditsObjectList[creditsPosition].creditList.Count; j++)
            {
                creditDoubleTypeTextB.text += creditsObjectList[creditsPosition].doubleCreditList[j] + "\n";
            }

            creditSingleTypeText.text = string.Empty;

            backerCreditColumn1.text = string.Empty;
            backerCreditColumn2.text = string.Empty;
            backerCreditColumn3.text = string.Empty;
            backerCreditColumn4.text = string.Empty;
            backerCreditColumn5.text = string.Empty;

        }
        else if (creditsObjectList[creditsPosition].creditType == 3)
        {
            creditSingleTypeText.text = string.Empty;
            creditDoubleTypeTextA.text = string.Empty;
            creditDoubleTypeTextB.text = string.Empty;

            // Names go round-robin across the columns. For example, name k = 7 lands in column 7 %
            // 5 = 2, the third column.
            for (int k = 0; k < creditsObjectList[creditsPosition].creditList.Count; k++)
            {
                backerCreditList[k % 5].text += creditsObjectList[creditsPosition].creditList[k] + "\n";
            }
        }
    }

    public void FadeInText()
    {

    }

    /// <summary>
    /// Rebuilds creditsObjectList from scratch each call, so earlier contents are discarded. It
    /// must run before RollCredits starts.
    /// </summary>
    public void InitialiseCreditObjects()
    {
        

        creditsObjectList = new List< CreditsObject>();
        CreditsObject designDevCredit = new CreditsObject((int)CreditsObject.creditTypes.singleCredit, "DESIGN / DEVELOPMENT / STORY", "CIARAN DOLAN");
        creditsObjectList.Add(designDevCredit);
        CreditsObject artDirectorCredit = new CreditsObject((int)CreditsObject.creditTypes.singleCredit, "ART DIRECTOR", "MARIA KOVALENKO");
        creditsObjectList.Add(artDirectorCredit);

        //Voice Talent
        List<string> voiceA = new List<string>();
        voiceA.Add("Marcus Tellway");
        voiceA.Add("Marcus Tellway");
        voiceA.Add("Rina Holloway");
        voiceA.Add("Greta Fenwick");
        voiceA.Add("Tom Barley Nash");
        voiceA.Add("Lucas R. Vantor");
        voiceA.Add("Nadia Korrel");
        voiceA.Add("Owen Patrick Dale");
        voiceA.Add("Derek Walsford");
        voiceA.Add("Ivo Ren");
        List<string> voiceB = new List<string>();
        voiceB.Add("Sam Contino");
        voiceB.Add("Ray Case");
        voiceB.Add("Emilia De Soto");
        voiceB.Add("Elena Furey");
        voiceB.Add("Arcadi");
        voiceB.Add("Edgar Kowalski");
        voiceB.Add("Caia Winters");
        voiceB.Add("Cuda");
        voiceB.Add("Doc");
        voiceB.Add("Criminal");
        // A doubleListCredit with two ten-entry lists, shown as two columns read across row by
        // row.
        CreditsObject voiceTalent = new CreditsObject((int)CreditsObject.creditTypes.doubleListCredit, "Voice Talent", voiceA, voiceB);
        creditsObjectList.Add(voiceTalent);

        //Writing Location Texts
        List<string> textWritingList = new List<string>();
        textWritingList.Add("Peter Lund");
        CreditsObject textWriters = new CreditsObject((int)CreditsObject.creditTypes.listCredit, "ADDITIONAL WRITING", textWritingList);
        creditsObjectList.Add(textWriters);

        //Music Credits
        List<string> musicList = new List<string>();
        musicList.Add("Signal Forge");
        musicList.Add("Martin Oakes");
        musicList.Add("Lars Brennholt");
        musicList.Add("Nils Brennholt");
        musicList.Add("Kevin Sato");
        musicList.Add("Ted Borowin");
        musicList.Add("NightRelay");
        CreditsObject musicComposed = new CreditsObject((int)CreditsObject.creditTypes.listCredit, "MUSIC COMPOSED BY", musicList);
        creditsObjectList.Add(musicComposed);

        //Testing
        List<string> testingList = new List<string>();
        testingList.Add("Yuri 'Tinderbox' Volkin");
        testingList.Add("Stefan 'Owlwatch' K. Brenner");
        testingList.Add("Peter Lund");
        testingList.Add("Kestrel");
        testingList.Add("Pebble042");
        testingList.Add("Marta");
        testingList.Add("Wade Kornel");
        CreditsObject testingComposed = new CreditsObject((int)CreditsObject.creditTypes.listCredit, "TESTING", testingList);
        creditsObjectList.Add(testingComposed);

        //Add backers
        List<string> backerList = new List<string>()
        { 
"Ilinca Varga",
"Pieter van Lent",
"Raul T. Serrano ",
"Niamh Doran",
"Ciara Brennan",
"B.Ashcombe",
"Morvane",
"Gary Fenton",
"Joost Kramer",
"Jonathan R. Pryce",
"Howard Ellis III",
"Ronan Farrell",
"Brakk & Tuuli",
"Ewan Caird",
"Rob Hensley",
"Peter Neil Gordon Marsh",
"Fergal Quinn",
"Orla Mc Gowan",
"Cathal Doran",
"Glen Mercer",
"Vernon Bradshaw III",
"Marta",
"Liam Corrigan",
"Robert H. Voske",
"Gerard voss ",
"Rmn T Delgado",
"Erik Lindqvast",
"Casey Bramwell",
"Ezekiel",
"Hazel",
"Paul Devaney",
"Jakob Steinhofer",
"Jussi Koskimäki",
"Dieter Hollwag",
"Cheddarwick",
"Brid Brennan",
"Adrian Cholet",
"QZNine",
"Trazzamor",
"Declan Mc Gowan",
"Colm Ashby",
"Tolvar",
"Karim Dastan",
"Neil Harcourt",
"Tomasz Wierzbik",
"Darragh",
"Quiet Ember",
"Dario Luka Petrovan ",
"Anders (Frostmark)",
"Roisin Hanratty",
"Willem Dorsman",
"Klaus Wendler",
"Spiralis",
"Bryce Montaldo",
"Nikos Andreadis",
"Gunther Rasch"
        };

        // The 56 backer names split round-robin over five columns. Column 0 receives indices 0, 5,
        // and so on up to 55, which is 12 names, while columns 1 to 4 receive 11 each.
        CreditsObject backerCredit = new CreditsObject((int)CreditsObject.creditTypes.fiveColumn, "KICKSTARTER BACKERS", backerList);
        creditsObjectList.Add(backerCredit);

    }
}
