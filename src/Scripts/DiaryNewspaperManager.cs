/*
 * Rebuilds the journal list from the database's unlocked diary and newspaper IDs, creating one row
 * prefab per ID under the matching parent panel. Each row calls back into LoadDiaryEntry or
 * LoadNewspaperEntry. These play a confirm sound, fill the reader from the database, hide the list
 * and show the shared parent panel with the matching sub-panel. ReturnToEntryList reverses that
 * swap. On a newspaper page every slot gets a headline, only the article's slot shows body text,
 * and the other slots show a placeholder image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiaryNewspaperManager : MonoBehaviour {
    //handles display of entries in day night shift manager

    public UIManagerScript uiManagerScript;

    public GameObject entryPrefab;
    public GameObject entryListPanel;

    public Transform diaryEntryParentPanel;
    public Transform newspaperEntryParentPanel;

    //data display for diary entry
    public GameObject diaryAndNewParentPanel;
    public GameObject diaryPanel;
    public Text diaryText;

    //variables for displaying text in editor
    public List<Text> articleHeaderTextList;
    /// <summary>
    /// These three lists are indexed by article slot, so index i in each belongs to the same slot
    /// on the page.
    /// </summary>
    public List<GameObject> noArticleImagesList;
    public List<Text> articleBodyTextList;

    //data display for newspaper article
    public GameObject newspaperPanel;

    public Text article0Header;
    public Text article0Text;
    public GameObject noArticle0Image;

    public Text article1Header;
    public Text article1Text;
    public GameObject noArticle1Image;

    public Text article2Header;
    public Text article2Text;
    public GameObject noArticle2Image;

    public List<DiaryNewspaperListEntry> diaryEntryScriptList;
    public List<GameObject> diaryEntryGameObjectList;

    public List<DiaryNewspaperListEntry> newsPaperEntryScriptList;
    public List<GameObject> newsPaperEntryGameObjectList;

    /// <summary>
    /// Only the diary sub-panel is switched on here and the newspaper one is left as it was, which
    /// is why ReturnToEntryList turns both off.
    /// </summary>
    public void LoadDiaryEntry(int diaryEntryIn) {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        diaryText.text = uiManagerScript.gameDataScript.diaryNewsDatabase.RetrieveDiaryEntry(diaryEntryIn);

        SetListEntryPanelEnabledState(false);
        SetDiaryNewsParentPanelEnabledState(true);
        SetDiarySubPanelEnabledState(true);
    }

    public void LoadNewspaperEntry(int newspaperEntryIn) {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        NewspaperArticleData newsDataClass = uiManagerScript.gameDataScript.diaryNewsDatabase.RetrieveNewpaperEntry(newspaperEntryIn);

        // Everything is hidden first and then placeholders and the one body text are turned back
        // on, so no slot keeps its state from the last paper shown.
        DisableAllNewspaperComponents();
        // Example: with three slots and articlePos 1, placeholders show at slots 0 and 2; a
        // position outside the list range shows every placeholder.
        EnableNewsPanelsForArticlesWithoutText(newsDataClass.articlePos);
        SetHeadlines(newsDataClass.headlines);
        SetArticleText(newsDataClass.articleText, newsDataClass.articlePos);

        SetListEntryPanelEnabledState(false);
        SetDiaryNewsParentPanelEnabledState(true);
        SetNewspaperSubPanelEnabledState(true);
    }

    /// <summary>
    /// Headlines are not touched here because SetHeadlines overwrites all of them.
    /// </summary>
    public void DisableAllNewspaperComponents() {
        for(int i = 0; i < noArticleImagesList.Count; i++) {
            noArticleImagesList[i].SetActive(false);
        }

        for (int i = 0; i < articleBodyTextList.Count; i++) {
            articleBodyTextList[i].gameObject.SetActive(false);
        }
    }

    public void EnableNewsPanelsForArticlesWithoutText(int articlePositionIn) {
        for(int i = 0; i < noArticleImagesList.Count; i++) {
            if(articlePositionIn != i) {
                noArticleImagesList[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// headlineListIn needs at least as many items as there are header texts; extra headlines are
    /// ignored, and too few throws ArgumentOutOfRangeException.
    /// </summary>
    public void SetHeadlines(List<string> headlineListIn) {
        for(int i = 0; i < articleHeaderTextList.Count; i++) {
            articleHeaderTextList[i].text = headlineListIn[i];
        }
    }

    /// <summary>
    /// Only the matching slot is shown and filled; the other body texts stay hidden from
    /// DisableAllNewspaperComponents.
    /// </summary>
    public void SetArticleText(string articleTextIn, int articlePositionIn) {
        for (int i = 0; i < articleBodyTextList.Count; i++) {
            if(i == articlePositionIn) {
                articleBodyTextList[i].gameObject.SetActive(true);
                articleBodyTextList[i].text = articleTextIn;
            }
        }
    }

    /// <summary>
    /// Both sub-panels are hidden so the next load starts clean, whichever kind was open.
    /// </summary>
    public void ReturnToEntryList() {
        SetDiaryNewsParentPanelEnabledState(false);
        SetNewspaperSubPanelEnabledState(false);
        SetDiarySubPanelEnabledState(false);
        SetListEntryPanelEnabledState(true);
    }

    public void SetListEntryPanelEnabledState(bool enabledStateIn) {
        entryListPanel.SetActive(enabledStateIn);
    }

    public void SetDiaryNewsParentPanelEnabledState(bool enabledStateIn) {
        diaryAndNewParentPanel.SetActive(enabledStateIn);
    }

    public void SetDiarySubPanelEnabledState(bool enabledStateIn) {
        diaryPanel.SetActive(enabledStateIn);
    }

    public void SetNewspaperSubPanelEnabledState(bool enabledStateIn) {
        newspaperPanel.SetActive(enabledStateIn);
    }

    //rebuilds the diary and newspaper list entries from the unlocked entries
    public void LoadDiaryNewspaperEntries() {
        // Old rows are destroyed first so that repeated calls don't duplicate entries.
        DestroyDiaryNewspaperListEntriesAndScripts();

        int currentEntryID = 0;

        for (int i = 0; i < uiManagerScript.gameDataScript.diaryNewsDatabase.unlockedDiaryEntries.Count; i++) {
            currentEntryID = uiManagerScript.gameDataScript.diaryNewsDatabase.unlockedDiaryEntries[i];

            GameObject newDiaryEntryGameObject = Instantiate(entryPrefab);
            diaryEntryGameObjectList.Add(newDiaryEntryGameObject);

            DiaryNewspaperListEntry newDiaryNewsEntryScript = newDiaryEntryGameObject.GetComponent<DiaryNewspaperListEntry>();
            // Type 0 routes presses to LoadDiaryEntry; the title comes from the static string
            // table indexed by the same ID.
            newDiaryNewsEntryScript.SetupEntry(currentEntryID, 0, DiaryAndNewspaperDatabase.diaryEntryStrings[currentEntryID], false);
            newDiaryNewsEntryScript.diaryNewsPaperManager = this;

            // Passing false keeps the prefab's local layout values instead of preserving its world
            // position under the new parent.
            newDiaryEntryGameObject.transform.SetParent(diaryEntryParentPanel, false);
        }

        for (int i = 0; i < uiManagerScript.gameDataScript.diaryNewsDatabase.unlockedNewspaperEntries.Count; i++) {
            currentEntryID = uiManagerScript.gameDataScript.diaryNewsDatabase.unlockedNewspaperEntries[i];

            GameObject newNewsEntryGameObject = Instantiate(entryPrefab);
            newsPaperEntryGameObjectList.Add(newNewsEntryGameObject);

            DiaryNewspaperListEntry newNewsEntryScript = newNewsEntryGameObject.GetComponent<DiaryNewspaperListEntry>();
            newNewsEntryScript.diaryNewsPaperManager = this;
            // Type 1 routes presses to LoadNewspaperEntry.
            newNewsEntryScript.SetupEntry(currentEntryID, 1, DiaryAndNewspaperDatabase.newsEntryStrings[currentEntryID], false);

            newNewsEntryGameObject.transform.SetParent(newspaperEntryParentPanel, false);
        }
    }

    /// <summary>
    /// Unity destroys the row objects at the end of the frame; the list is then replaced with a new
    /// empty one.
    /// </summary>
    public void DestroyDiaryNewspaperListEntriesAndScripts() {
        diaryEntryScriptList.Clear();
        for (int i = 0; i < diaryEntryGameObjectList.Count; i++) {
            Destroy(diaryEntryGameObjectList[i]);
        }
        diaryEntryGameObjectList = new List<GameObject>();

        newsPaperEntryScriptList.Clear();
        for (int i = 0; i < newsPaperEntryGameObjectList.Count; i++) {
            Destroy(newsPaperEntryGameObjectList[i]);
        }
        newsPaperEntryGameObjectList = new List<GameObject>();
    }

}
