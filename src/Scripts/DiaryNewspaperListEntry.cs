/*
 * A clickable list row that holds an entry's ID and type and shows its title; pressing it asks the
 * manager to open that diary or newspaper entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiaryNewspaperListEntry : MonoBehaviour {
    
    public DiaryNewspaperManager diaryNewsPaperManager;

    public Text entryText;
    public GameObject readEntryImage;
    public GameObject newEntryImage;

    public int entryType;
    public int entryID;

    public void SetupEntry(int entryIDIn, int entryTypeIn, string entryStringIn, bool isReadIn) {
        entryID = entryIDIn;
        entryType = entryTypeIn;
        entryText.text = entryStringIn;
    }

    public void HandlePressOnDiaryEntry() {
        // Only type 0 opens a diary entry; any other value opens a newspaper entry.
        if (entryType == 0) {
            diaryNewsPaperManager.LoadDiaryEntry(entryID);
        } else {
            diaryNewsPaperManager.LoadNewspaperEntry(entryID);
        }
    }

}
