/*
 * Keeps the player's unlocked diary entries and newspaper articles and supplies their text.
 * Entries are identified by ints equal to the values of DiaryEntryEnum and NewpaperArticleEnums.
 * Those ints are stored in the unlocked lists, index the static title lists, and select the text
 * in the two retrieval switches. The reputation check reads the first ally's reputation and, at
 * fixed thresholds, asks the two unlock methods for entries. Each unlock method refuses an id that
 * is already present, or whose opposite in a positive/negative pair is present; otherwise it posts
 * a notification, appends the id and raises the new-entry flag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attached to a scene object; gameDataScript must be assigned before the reputation check or any
/// accepted unlock runs, since both reach the first ally and the notification manager through it.
/// </summary>
public class DiaryAndNewspaperDatabase : MonoBehaviour {

	/// <summary>
	/// Supplies allAlliesContainerList, whose element 0 gives both the reputation and the
	/// notification portrait, and uiManagerScript.notificationManager. A null here makes the
	/// reputation check throw, and makes an unlock throw whenever it would add an entry.
	/// </summary>
	public GameDataScript gameDataScript;
	
	/// <summary>
	/// Diary ids in unlock order; UnlockDiaryEntry appends only ids not already here, so entries
	/// added through it stay unique.
	/// </summary>
	public List<int> unlockedDiaryEntries = new List<int>();
	public List<int> readDiaryEntries = new List<int>();
	/// <summary>
	/// Newspaper ids in unlock order, kept unique in the same way by UnlockNewspaperEntry.
	/// </summary>
	public List<int> unlockedNewspaperEntries = new List<int>();
	public List<int> readNewspaperEntries = new List<int>();
	
	/// <summary>
	/// Set to true by every accepted unlock; nothing in this class sets it back to false, so it
	/// stays true after the first unlock unless other code clears it.
	/// </summary>
	public bool isThereANewDiaryOrNewspaperEntry = false;
	
	/// <summary>
	/// Diary titles, filled once by the static constructor. A title's position equals its
	/// DiaryEntryEnum value, so diaryEntryStrings[7] is "Ray Case" for RayCaseMetDiaryEntry = 7.
	/// Being static, the one list is shared by every instance.
	/// </summary>
	public static List<string> diaryEntryStrings;
	/// <summary>
	/// Newspaper headlines indexed by NewpaperArticleEnums value: 12 entries for ids 0 to 11,
	/// shared by all instances like diaryEntryStrings.
	/// </summary>
	public static List<string> newsEntryStrings;
	
	/// <summary>
	/// Its values are the ids stored in unlockedDiaryEntries and passed to RetrieveDiaryEntry. The
	/// 17 values, 0 to 16, must stay in step with the order of the Add calls in the static
	/// constructor.
	/// </summary>
	public enum DiaryEntryEnum 
	{
		/// <summary>
		/// The reputation check never requests ids 0 to 8, so unlocking them depends on callers
		/// outside that check.
		/// </summary>
		FirstMissionPostDiaryEntry = 0,
		SecondMissionPostDiaryEntry = 1,
		ArcadiMetDiaryEntry = 2,
		CaiaMetDiaryEntry = 3,
		EdgarMetDiaryEntry = 4,
		ElenaMetDiaryEntry = 5,
		EmiliaMetDiaryEntry = 6,
		RayCaseMetDiaryEntry = 7,
		FirstWeekComplete = 8,
		/// <summary>
		/// Each PositiveDiaryN unlocks above a reputation threshold, and its NegativeDiaryN below
		/// the mirrored negative one: 12, 18, 30 and 36 for N = 1 to 4. UnlockDiaryEntry makes only
		/// the first pair, 9 and 10, exclude each other; later pairs can both end up unlocked if
		/// reputation swings.
		/// </summary>
		PositiveDiary1 = 9,
		NegativeDiary1 = 10,
		PositiveDiary2 = 11,
		NegativeDiary2 = 12,
		PositiveDiary3 = 13,
		NegativeDiary3 = 14,
		PositiveDiary4 = 15,
		NegativeDiary4 = 16
	}
	/// <summary>
	/// Its values are the ids stored in unlockedNewspaperEntries and passed to
	/// RetrieveNewpaperEntry; their order must match the Add calls that fill newsEntryStrings.
	/// </summary>
	public enum NewpaperArticleEnums
	{
		/// <summary>
		/// The reputation check never requests ids 0 to 5, 10 and 11.
		/// </summary>
		ElenaNewspaper = 0,
		EmiliaNewspaper = 1,
		RayNewspaper = 2,
		CaiaNewspaper = 3,
		EdgarNewspaper = 4,
		GangInfightingNewspaper = 5,
		/// <summary>
		/// Id 6 unlocks below -6 and id 7 above 6. UnlockNewspaperEntry refuses either one when the
		/// other is already unlocked, so at most one of the pair is added through it.
		/// </summary>
		Negative1Newspaper = 6,
		Positive1Newspaper = 7,
		/// <summary>
		/// Id 8 unlocks below -24 and id 9 above 24, with the same mutual exclusion as 6 and 7.
		/// </summary>
		Negative2Newspaper = 8,
		Positive2Newspaper = 9,
		TalGreviouxNewspaper = 10,
		NightclubAttackNewspaper = 11


	}
	
	/// <summary>
	/// Names the two kinds of entry; the methods in this class take a bool isNewspaperIn rather
	/// than this enum.
	/// </summary>
	public enum TextType
	{
		Diary = 0,
		Newspaper = 1
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Runs once, before the type is first used, so both title lists exist before any instance is
	/// created or any static member is read. The position of each Add is the entry's id.
	/// </summary>
	static DiaryAndNewspaperDatabase ()
	{
	
		diaryEntryStrings = new List<string>();

		// Index 0 is FirstMissionPostDiaryEntry; each following Add takes the next id, up to 16
		// for NegativeDiary4.
		diaryEntryStrings.Add("Enough is Enough");
		diaryEntryStrings.Add("Cuda");
		diaryEntryStrings.Add("Arcadi");
		diaryEntryStrings.Add("Caia");
		diaryEntryStrings.Add("Edgar");
		diaryEntryStrings.Add("Elena");
		diaryEntryStrings.Add("Emilia");
		diaryEntryStrings.Add("Ray Case");
		diaryEntryStrings.Add("Fork in the Road");
		diaryEntryStrings.Add("Questions");
		diaryEntryStrings.Add("No Quarter");
		diaryEntryStrings.Add("Resolve");
		diaryEntryStrings.Add("Bad Press");
		diaryEntryStrings.Add("Good Press");
		diaryEntryStrings.Add("Fear");
		diaryEntryStrings.Add("Getting There");
		diaryEntryStrings.Add("Wanted");

		//Newspaper headlines
		newsEntryStrings = new List<string>();
		// Index 0 is ElenaNewspaper; the list follows NewpaperArticleEnums up to 11,
		// NightclubAttackNewspaper.
		newsEntryStrings.Add("Ninja Versus Survivalists?");
		newsEntryStrings.Add("Violent Clashes Between RCPD And Survivalists!");
		newsEntryStrings.Add("Mob Sob! Man Beats Up Mafiosi!");
		newsEntryStrings.Add("Narco Raids on Cultists! Bullies in Blue!");
		newsEntryStrings.Add("Maniac Fire-Bug! Is Your Home Safe?");
		newsEntryStrings.Add("Unholy Gang Trinity Infighting?");
		// Ids 6 and 7 carry the same headline here, just as the articles built by
		// ReturnNegative1Article and ReturnPositive1Article share their headline lists.
		newsEntryStrings.Add("Vigilantes in Reiker!");
		newsEntryStrings.Add("Vigilantes in Reiker!");
		newsEntryStrings.Add("Bloody Rampage Continues!");
		newsEntryStrings.Add("Reiker's White Knights?");
		newsEntryStrings.Add("Rural Cult Terror Attack!");
		newsEntryStrings.Add("Vigilantes Renovate Mafia Gin Joint!");
		


		
	}
	
	/// <summary>
	/// Compares the first ally's reputation with fixed multiples of 6 and unlocks each entry whose
	/// threshold it passes. Each threshold is tested on its own, so one call can unlock several
	/// entries. At a reputation of 20, for example, it passes 18, 12 and 6, and unlocks diary 11,
	/// diary 9 and newspaper 7, highest threshold first. A repeated call adds nothing already
	/// unlocked, because every step checks the list first.
	/// </summary>
	public void CheckIfDiaryOrNewspaperShouldUnlockFromReputation() {
		
		// Element 0 is read without a count check, so an empty allAlliesContainerList throws here.
		float reputationOfMaster = gameDataScript.allAlliesContainerList[0].reputation;


		// Zero takes the else branch, where no threshold is met, so a reputation of zero unlocks
		// nothing. The comparisons are strict, so exactly 6 or -6 also unlocks nothing.
		if (reputationOfMaster > 0)
		{

			
			// Highest threshold first: a reputation above 36 gives PositiveDiary4 (15).
			if(reputationOfMaster > (6 * 6))
			{
				// This pre-check repeats the one inside UnlockDiaryEntry; either one alone leaves
				// an id that is already unlocked untouched.
				if(!CheckIfNewspaperDiaryEntryUnlocked(15, false))
				{
					UnlockDiaryEntry(15);
				}
			}
			
			if(reputationOfMaster > (6 * 5))
			{
				if(!CheckIfNewspaperDiaryEntryUnlocked(13, false))
				{
					UnlockDiaryEntry(13);
				}
			}
			
			// Above 24 gives Positive2Newspaper (9); UnlockNewspaperEntry refuses it if
			// Negative2Newspaper (8) is already in the list.
			if(reputationOfMaster > (6 * 4))
			{
				// The true flag makes this search the newspaper list, where 9 means
				// Positive2Newspaper; the same number checked below with false means
				// PositiveDiary1 instead.
				if(!CheckIfNewspaperDiaryEntryUnlocked(9, true))
				{
					UnlockNewspaperEntry(9);
				}
			}
			
			if(reputationOfMaster > (6 * 3))
			{
				if(!CheckIfNewspaperDiaryEntryUnlocked(11, false))
				{
					UnlockDiaryEntry(11);
				}
			}

			// Above 12 gives PositiveDiary1 (9). UnlockDiaryEntry refuses it once NegativeDiary1
			// (10) is unlocked, so a player whose reputation fell below -12 earlier never gets it.
			if(reputationOfMaster > (6 * 2))
			{
				if(!CheckIfNewspaperDiaryEntryUnlocked(9, false))
				{
					UnlockDiaryEntry(9);
				}
			}
			
			// Above 6 gives Positive1Newspaper (7), which is refused if Negative1Newspaper (6) was
			// unlocked first.
			if(reputationOfMaster > (6 * 1))
			{
				if(!CheckIfNewspaperDiaryEntryUnlocked(7, true))
				{
					UnlockNewspaperEntry(7);
				}
			}
		
		}
		else
		{
			
			// Mirror of the positive branch, from below -36 down to below -6. A call at -20 passes
			// -18, -12 and -6 and unlocks diary 12, diary 10 and newspaper 6.
			if(reputationOfMaster < (-6 * 6))
			{
				if(!CheckIfNewspaperDiaryEntryUnlocked(16, false))
				{
					UnlockDiaryEntry(16);
				}
			}
			
			if(reputationOfMaster < (-6 * 5))
			{
				if(!CheckIfNewspaperDiaryEntryUnlocked(14, false))
				{
					UnlockDiaryEntry(14);
				}
			}
			
			// Below -24 gives Negative2Newspaper (8), the counterpart of Positive2Newspaper.
			if(reputationOfMaster < (-6 * 4))
			{
				if(!CheckIfNewspaperDiaryEntryUnlocked(8, true))
				{
					UnlockNewspaperEntry(8);
				}
			}
			
			if(reputationOfMaster < (-6 * 3))
			{
				if(!CheckIfNewspaperDiaryEntryUnlocked(12, false))
				{
					UnlockDiaryEntry(12);
				}
			}
			
			if(reputationOfMaster < (-6 * 2))
			{
				// NegativeDiary1 (10), which UnlockDiaryEntry refuses if PositiveDiary1 (9) is
				// already unlocked.
				if(!CheckIfNewspaperDiaryEntryUnlocked(10, false))
				{
					UnlockDiaryEntry(10);
				}
			}
			
			if(reputationOfMaster < (-6 * 1))
			{
				// Negative1Newspaper (6), which is refused if Positive1Newspaper (7) is already
				// unlocked.
				if(!CheckIfNewspaperDiaryEntryUnlocked(6, true))
				{

						UnlockNewspaperEntry(6);

				}
			}
		
		}

	}
	
	/// <summary>
	/// Adds a newspaper id unless it is already present, or its opposite in a pair (6 with 7, 8
	/// with 9) is present. Each check can only clear shouldAddEntryToDiaryList, so the id is added
	/// only when every check passes; ids outside a pair are checked for duplicates only. There is
	/// no range check, so an id with no article is still added.
	/// </summary>
	public void UnlockNewspaperEntry(int newsPaperEntryToUnlockIn) {

		// It governs unlockedNewspaperEntries here, despite the diary wording of its name.
		bool shouldAddEntryToDiaryList = true;
	
		// Duplicate guard: this method never adds an id that is already in the list.
		if(CheckIfNewspaperDiaryEntryUnlocked(newsPaperEntryToUnlockIn, true))
		{
			shouldAddEntryToDiaryList = false;
		}

		//Now we check if any other entries above or below in values have been unlocked.
		

		if(newsPaperEntryToUnlockIn == 7)
		{
			// Example: a request for 7 while 6 is unlocked leaves the flag false, so 7 is not
			// added, no notification appears and isThereANewDiaryOrNewspaperEntry is unchanged.
			if(CheckIfNewspaperDiaryEntryUnlocked(6, true))
			{
				shouldAddEntryToDiaryList = false;
			}
		}
		else if(newsPaperEntryToUnlockIn == 6)
		{
			if(CheckIfNewspaperDiaryEntryUnlocked(7, true))
			{
				shouldAddEntryToDiaryList = false;
			}
		}
		
		// A separate if, not an else, so this pair is tested independently of the 6/7 pair; no
		// single id can match both.
		if(newsPaperEntryToUnlockIn == 9)
		{
			if(CheckIfNewspaperDiaryEntryUnlocked(8, true))
			{
				shouldAddEntryToDiaryList = false;
			}
		}
		else if(newsPaperEntryToUnlockIn == 8)
		{
			if(CheckIfNewspaperDiaryEntryUnlocked(9, true))
			{
				shouldAddEntryToDiaryList = false;
			}
		}

		// All side effects happen inside this block, so a refused request changes nothing.
		if(shouldAddEntryToDiaryList)
		{
			// Posted before the id is appended, with the first ally's smallPortait and the same
			// fixed text for every article.
			gameDataScript.uiManagerScript.notificationManager.InstantiateNotification("A new edition of the Reiker City Review is avaiable", gameDataScript.allAlliesContainerList[0].smallPortait);
			// Appended at the end, so the list keeps unlock order.
			unlockedNewspaperEntries.Add(newsPaperEntryToUnlockIn);
			// Raised on every accepted unlock and never lowered here.
			isThereANewDiaryOrNewspaperEntry = true;
		}
	}
	
	
	/// <summary>
	/// Scans the list chosen by isNewspaperIn (true for newspapers, false for diary) and returns
	/// true on the first match. It does not check whether the id exists in either enum.
	/// </summary>
	public bool CheckIfNewspaperDiaryEntryUnlocked(int entryNumberIn, bool isNewspaperIn)
	{
		if(isNewspaperIn)
		{
			for (int i = 0; i < unlockedNewspaperEntries.Count; i++)
			{
				if(unlockedNewspaperEntries[i] == entryNumberIn)
				{
					return true;
				}
			}
		}
		else
		{
			for (int i = 0; i < unlockedDiaryEntries.Count; i++)
			{
				if(unlockedDiaryEntries[i] == entryNumberIn)
				{
					return true;
				}
			}		
		}
		// Reached only when no element matches, including when the list is empty.
		return false;
	}
	
	/// <summary>
	/// Follows the same pattern as UnlockNewspaperEntry for the diary list: an id is refused if it
	/// is present or, for 9 and 10, if the other of that pair is present. The other
	/// positive/negative diary pairs have no exclusion, so 11 and 12, for example, can both be
	/// added.
	/// </summary>
	public void UnlockDiaryEntry(int diaryEntryToUnlockIn) 
	{
		bool shouldAddEntryToDiaryList = true;

		//First we check if the diary entry we're trying to unlock has already been unlocked
		if(CheckIfNewspaperDiaryEntryUnlocked(diaryEntryToUnlockIn, false))
		{
			shouldAddEntryToDiaryList = false;
		}
					
		//Now we check if any other entries above or below in values have been unlocked.
		if(diaryEntryToUnlockIn == 10)
		{
			// Example: with 9 unlocked, a request for 10 is refused without a notification.
			if(CheckIfNewspaperDiaryEntryUnlocked(9, false))
			{
				shouldAddEntryToDiaryList = false;
			}
		}
		else if(diaryEntryToUnlockIn == 9)
		{
			if(CheckIfNewspaperDiaryEntryUnlocked(10, false))
			{
				shouldAddEntryToDiaryList = false;
			}
		}
		
		

		if(shouldAddEntryToDiaryList)
		{
			// Posted only for an accepted id, before it is appended, with the first ally's
			// portrait as on the newspaper path.
			gameDataScript.uiManagerScript.notificationManager.InstantiateNotification("A new diary entry is avaiable", gameDataScript.allAlliesContainerList[0].smallPortait);
			unlockedDiaryEntries.Add(diaryEntryToUnlockIn);
			isThereANewDiaryOrNewspaperEntry = true;
		}
		
	}
	
	/// <summary>
	/// Maps an id to its text by switching on DiaryEntryEnum values cast to int; the casts are
	/// constant expressions, so they are valid case labels. It ignores the unlocked lists, so
	/// whether an entry may be shown is up to the caller.
	/// </summary>
	public string RetrieveDiaryEntry(int diaryEntryNumberIn)
	{
		switch (diaryEntryNumberIn) {
		
		case((int)DiaryEntryEnum.FirstMissionPostDiaryEntry):
			return GetFirstMissionPostDiaryEntry();
		case((int)DiaryEntryEnum.SecondMissionPostDiaryEntry):
			return GetSecondMissionPostDiaryEntry();
		case((int)DiaryEntryEnum.ArcadiMetDiaryEntry):
			return GetArcadiMetDiaryEntry();
		case((int)DiaryEntryEnum.CaiaMetDiaryEntry):
			return GetCaiaMetDiaryEntry();
		case((int)DiaryEntryEnum.EdgarMetDiaryEntry):
			return GetEdgarMetDiaryEntry();
		case((int)DiaryEntryEnum.ElenaMetDiaryEntry):
			return GetElenaMetDiaryEntry();
		case((int)DiaryEntryEnum.EmiliaMetDiaryEntry):
			return GetEmiliaMetDiaryEntry();
		case((int)DiaryEntryEnum.RayCaseMetDiaryEntry):
			return GetRayCaseMetDiaryEntry();
		case((int)DiaryEntryEnum.FirstWeekComplete):
			return GetOneWeekDiaryEntry();
		case((int)DiaryEntryEnum.PositiveDiary1):
			return GetPositive1DiaryEntry();
		case((int)DiaryEntryEnum.NegativeDiary1):
			return GetNegative1DiaryEntry();
		case((int)DiaryEntryEnum.PositiveDiary2):
			return GetPositive2DiaryEntry();
		case((int)DiaryEntryEnum.NegativeDiary2):
			return GetNegative2DiaryEntry();
		case((int)DiaryEntryEnum.PositiveDiary3):
			return GetPositive3DiaryEntry();
		case((int)DiaryEntryEnum.NegativeDiary3):
			return GetNegative3DiaryEntry();
		case((int)DiaryEntryEnum.PositiveDiary4):
			return GetPositive4DiaryEntry();
		case((int)DiaryEntryEnum.NegativeDiary4):
			return GetNegative4DiaryEntry();
		// Ids outside 0 to 16 give an empty string rather than an exception.
		default :		
			return string.Empty;
		}
	}
	
	
	
	
	public string GetFirstMissionPostDiaryEntry()
	{
		// Each diary getter returns a fixed literal, with "\n\n" inside the text separating
		// paragraphs.
		string entry = "Demands for Mayor Bowman to declare a state of emergency, call in the army, and be done with it have been ignored for months. Not surprising. It would be an admission of complete failure for Reiker's administration. Police are doing their best, but they don't have the resources to put a lid on what's brewing in the city.\n\nTrouble around every corner. Bad trouble, and it isn't going away. If getting into a street fight with a pair of violent cultists beating the life out of an alcoholic veterinarian running an unlicensed, back alley surgery doesn't bring it all home, nothing will. I should forget about the whole thing. Should get on the plane, enjoy the holiday. Set up shop some place new when I get back. I should do a lot of things.\n\nGood people trying to make the world a better place, even in little ways. The immense contribution to our understanding held within the walls of even a small town library. Puccini's arias. Our civilization is far from perfect. I know that, but it's what we've got. It's ours. I won't let the gangs trample over it, and the people of this city.\n\nBig talk, but I need to play it cautiously. Stay out of the more dangerous parts of the city for now. Get involved in a few low risk situations. File some of the rust off. Time to head out again.";
		
		return entry;

	}
	
	public string GetSecondMissionPostDiaryEntry() {
	
		// Reached through id 1, SecondMissionPostDiaryEntry.
		string entry = "Dear diary, today I 'saved' an arms dealer from sociopathic mobsters. The dealer, Cuda, is kind of an asshole, but he's agreed to supply me with hardware. Frankly, being around him makes my skin crawl. Hope he does online orders.\n\nThe mobsters were harder to take down than the cultists. Semi pros. Wasn't their first party. Becoming increasingly obvious this isn't a one man job. Only a matter of time until I run into a situation I can't handle on my own.\n\nNeed to find someone to watch my back, need to start putting a team together. Criminals make their living messing people over. There have to be others gunning for the gangs.";

		return entry;
	}
	
	public string GetArcadiMetDiaryEntry()
	{
		// Reached through id 2, ArcadiMetDiaryEntry; the getters for ids 3 to 7 follow in the same
		// order as the enum.
		string entry = "Talked to Arcadi after we settled with the mobsters. He was highly evasive. After half an hour, I began to feel like I understood less and less about him.\n\nThe detail I'm most certain about is that he's ex-military. It's written all over him: his demeanour, his language, his behaviour in combat. He's a competent shooter, but his main strength appears to be in leadership and tactical acumen. Could do a lot worse than have him call the shots in combat.\n\nCaught a glimpse of his driver's license. Definitely fake. A fugitive? A criminal past? Who knows. Personality wise, he's level headed, detached, cold. Going out on a limb here, but his indifference to the mobsters' threats might suggest a fatalistic outlook, which in turn, may suggest trauma. Whether this supposed trauma relates to his, again supposed military experiences or something else is anyone's guess.";
		return entry;
	}
	
	public string GetCaiaMetDiaryEntry()
	{

		string entry = "Caia is unconventional and pre-disposed towards risk taking, even by the standards of a narcotics officer. She prefers to solve problems by the most direct route and hates paperwork. Going to fit right in. Caia's fast, smart and equally skilled in firearms and close quarters combat.";
		return entry;
	}
	
	public string GetEdgarMetDiaryEntry()
	{
		string entry = "Today I met Edgar Kowalski, a giant wearing what is almost certainly an authentic Reiker City Fire Department coat. Helped distract a pair of cultists while he (unbeknownst to me) planted an incendiary device on their hangout.\n\nIn addition to enormous strength and familiarity with explosives, he's an intuitive engineer and has a real instinct for close quarters combat. This would make him an ideal candidate, if not for the fact he's a volatile schizophrenic.\n\nThe way he looked at me when I started asking questions around whether he was working with a psychiatrist. Won't be in a rush to do that again. If I could be sure having him institutionalised would improve his condition, I'd do it. With the funding available for psychiatric care in the city and the risks in managing someone so powerful, they're just going to drug him up and lock him away.\n\nHe's not going to stop hitting the cultists. Better if I bring him in, and make sure he doesn't do anything too outlandish. May be wishful thinking, but If I can gain his trust, I may be able to help him.";
		return entry;
	}
	
	public string GetElenaMetDiaryEntry()
	{
		string entry = "The sense I get from Elena Furey is of a highly rational person trying to contain and suppress an incredible degree of trauma. The survivalists are obviously the cause. She became confrontational when questioned, and made it clear that the spilling of survivalist blood would be the cost of her co-operation.\n\nElena Furey, almost certainly an assumed name, is adequate in close combat, and demonstrates formidable skill with firearms. While her behaviour around survivalists could become unpredictable, the risk is justified by her effectiveness.";
		return entry;
	}

	public string GetEmiliaMetDiaryEntry()
	{
		string entry = "Stepped in to help two Reiker cops lured into a dead end by a group of survivalists. Lends credence to the rumours that a survivalist needs to kill a cop to advance to the rank of corporal.\nAfterwards, Emilia tried to arrest me. Being dissuaded from that course, she demanded to be taken in on my little... concern, and didn't give me a lot of choice about it. This complicates the situation (and then some).\n\nPersonality-wise, Emilia's a firecracker. From the perspective of capability, she's an exceptional medic and a solid generalist. From our brief, largely confrontational interactions, I'd guess she became a cop because she cares about the people and the city, so that's something. Now I just need to not piss her off enough to arrest/shoot me, and everything will be fine....";

		return entry;
	}
	
	public string GetRayCaseMetDiaryEntry()
	{
		
		string entry = "Helped out a private eye on a collision course with a mob enforcer.\n\nThe good news: He's a big guy, and knows how to take care of himself in a scrape. More a brawler than a disciplined fighter, but effective.\n\nThe bad news: he dresses and acts like a character from a Chandler novel. Even carries around those old-style matches, the ones you can ignite from a thumbnail. Spent a whole minute trying to light a cigarette with one, before giving up and using a lighter.";
		
		return entry;
	}
	
	/// <summary>
	/// Reached through id 8, FirstWeekComplete, though the getter's name differs from the enum
	/// member.
	/// </summary>
	public string GetOneWeekDiaryEntry()
	{
		
		string entry = "Would have returned from my holiday today. Re-invigorated. Refreshed. Ready for the weeks ahead. Instead, I'm sitting in an abandoned warehouse, bruised, surrounded by the apparatus of violence, trying to stitch up a shallow stab wound, courtesy of a crazed cultist. Talk about a fork in the road.\n\nMixed feelings. On one hand, without the restrictions of due process, I can hit the gangs harder and faster than the Reiker City Police Department. On the other, while violence appears to be effective, it's difficult to see it as a path to positive change. Given the scale of what I'm up against, it's going to take a hell of a lot of it to bring about measurable change.\n\nThis isn't going to be over in a week, so I've made arrangements for my customers. Difficult not to feel like I'm letting them down in a big way. ";
		
		return entry;
	}
	
	
	
	
	/// <summary>
	/// Id 9, unlocked above a reputation of 12, and only while id 10 is not yet unlocked.
	/// </summary>
	public string GetPositive1DiaryEntry()
	{
		
		string entry = "The longer this goes on, the more persistently the questions demand answers. The questions stalk me in waking and trouble my sleep. The only time they grow quiet is when I'm out there, creating new questions I can't answer. Can anything good come from all this violence? How absolute are my moral transgressions? Have I lost my mind? I have no answers. There are no answers. The questions are too complex, and the implications of my actions are unknowable.\n\nIt's not too late to stop, but I can't. That's what troubles me the most. I can't stop. I can't stop because I feel morally obligated to take responsibility, since the RCPD can't and no one else will. I try to convince myself that the removal of viable alternatives means this isn't a decision, but that in itself is a failure to take responsibility. If it is a decision, much of the time, it feels like a bad one. ";
		
		return entry;
	}
	
	
	/// <summary>
	/// Id 10, unlocked below a reputation of -12, and only while id 9 is not yet unlocked.
	/// </summary>
	public string GetNegative1DiaryEntry()
	{
		
		string entry = "A drug crazed cultist trying to slit your throat has a way of simplifying your moral position on violence. Life and death situations permit no shades of grey. Each decision made, each life taken is a weight, a burden to be carried. It's not something I relish, but if the RCPD can't control the situation and no-one else will take responsibility, there is little choice.\n\nThe organisations I face are vast, violent underworld empires, whose profit is made on the suffering of everyday citizens. Each criminal I've encountered has done their best to murder me. The soft approach simply won't work. If they will give no quarter, they can expect none.";
		
		return entry;
	}
	
	
	
	/// <summary>
	/// Id 11, unlocked above 18, with no exclusion against id 12.
	/// </summary>
	public string GetPositive2DiaryEntry()
	{
		
		string entry = "I'm through with second guessing. The reservations remain, but they lead quieter lives now. There's no place in combat for a split mind, for hesitation. I have responsibilities to those who stand with me, to the people of this city, and to bigger things.\n\nIt's easy to take our civilization and way of life for granted. Easy to dig spurred heels into the shoulders of the giants on which we stand.It isn't perfect, but there are many, much less desirable forms human society could have taken. I believe the brush describing the arc of human progress moves along an upward sweep. I believe what we have is worth fighting for and, if it comes to it, dying for.\n\nI hope that one day I don't end up believing it's worth killing for.";
		
		return entry;
	}
	
	/// <summary>
	/// Id 12, unlocked below -18.
	/// </summary>
	public string GetNegative2DiaryEntry()
	{
		
		string entry = "These righteous journalists and media presenters, these po-faced politicos can try to swing public opinion against me, but they have nothing real to offer the citizens of Reiker. I'm the one in the trenches, the one out risking my life to deal with the most dangerous psychopaths the city can muster. I'm the one keeping people safe.\n\nRay Case and Emilia De Soto are becoming increasingly uncomfortable with the price that must be paid to rid this city of its infestation. They'll stick with it so long as progress is being made against the gangs, but it's important that I make them feel that the end is in sight.";
		
		return entry;
	}
	
	/// <summary>
	/// Id 14, NegativeDiary3, unlocked below -30. It is defined before the positive getters for ids
	/// 13 and 15, but the switch selects by value, so the order of definitions has no effect.
	/// </summary>
	public string GetNegative3DiaryEntry()
	{
		
		string entry = "More and more calls for an increased police focus on 'the Vigilante'. I'm shaking all over. The criminal underworld's attitude is changing too. They're so used to wallowing in power, it's taken a long time for them to realise they aren't invulnerable. They're starting to realise that the last group of guys who faced me didn't die because they were incompetent. Realise that the same thing's going to happen to them.\n\nI can see their fear, the same fear they have elicited from their many victims.It feels good. Makes them sloppy, erratic.Nowadays, battles are half won by the time they begin.";
		
		return entry;
	}

	/// <summary>
	/// Id 16, unlocked below -36.
	/// </summary>
	public string GetNegative4DiaryEntry()
	{
		
		string entry = "The serious crime rate, my activities excluded, is down 50% since I threw my hat in the ring. My reward: I'm now ranked 20th on the national most wanted list. All because some busy-body hack journalist published an article in the Reiker City Review claiming I've clocked a higher body count in weeks than Reiker's mob has in twenty years. This hack failed to mention that the mob's victims are mostly innocent civilians whereas mine are exclusively violent career criminals.\n\nThese criminals have nothing to offer humanity and can't be reformed. Each time I put down one of these scum bags, I know they will never inflict suffering on a decent citizen again. It's making the world a safer, better place. It feels good and I'm not going to stop.";
		
		return entry;
	}

	/// <summary>
	/// Id 13, unlocked above 30.
	/// </summary>
	public string GetPositive3DiaryEntry()
	{
		
		string entry = "Despite some grumbling in the media and political posturing, there's a high level of support for our actions in Reiker. Emilia De Soto informs me that the RCPD brass has tacitly de-prioritising my apprehension. The force's rank and file broadly seem to support the idea of not interfering with what we're doing, a situation that will play in my favour if I run into any police officers in the future.";
		
		return entry;
	}

	/// <summary>
	/// Id 15, unlocked above 36.
	/// </summary>
	public string GetPositive4DiaryEntry()
	{
		
		string entry = "Each day I wake to the feeling that we're getting closer to a better future for the city. Restraint in combat makes the fighting more difficult, but makes the cocktail of post battle emotions easier to cope with.\n\nEmilia De Soto and Ray Case are in especially good spirits about the difference we've been able to make, while keeping the casualties down. They want to bring Reiker to a better place as much as I do, but don't want to have to wade through waist-high blood to get there.";

		return entry;
	}
	
	/// <summary>
	/// Builds a new NewspaperArticleData on every call. The cases are not in enum order
	/// (EdgarNewspaper comes before CaiaNewspaper), which has no effect because matching is by
	/// value. Unknown ids return null, so callers must check the result before using it.
	/// </summary>
	public NewspaperArticleData RetrieveNewpaperEntry(int newspaperIdIn)
	{
		switch(newspaperIdIn)
		{
		case((int)NewpaperArticleEnums.ElenaNewspaper):
			return ReturnElenaArticle();
		case ((int)NewpaperArticleEnums.EmiliaNewspaper):
			return ReturnEmiliaArticle();
		case((int)NewpaperArticleEnums.RayNewspaper):
			return ReturnRayCaseArticle();
		case((int)NewpaperArticleEnums.EdgarNewspaper):
			return ReturnEdgarArticle();
		case((int)NewpaperArticleEnums.CaiaNewspaper):
			return ReturnCaiaArticle();
		case((int)NewpaperArticleEnums.GangInfightingNewspaper):
			return ReturnGangInfightingArticle();
		case((int)NewpaperArticleEnums.Negative1Newspaper):
			return ReturnNegative1Article();
		case((int)NewpaperArticleEnums.Positive1Newspaper):
			return ReturnPositive1Article();
		case((int)NewpaperArticleEnums.Negative2Newspaper):
			return ReturnNegative2Article();
		case((int)NewpaperArticleEnums.Positive2Newspaper):
			return ReturnPositive2Article();
		case((int)NewpaperArticleEnums.TalGreviouxNewspaper):
			return ReturnTalGreviouxArticle();
		case((int)NewpaperArticleEnums.NightclubAttackNewspaper):
			return ReturnMafiaNightclubArticle();
		default:	
			// Null for any id outside 0 to 11.
			return null;
		}
	}
	
	/// <summary>
	/// Article for id 0. Every builder takes the same steps: three headlines, a body, and one
	/// constructor call. An embedded "\n" breaks a headline across lines; here the first headline
	/// matches newsEntryStrings[0] apart from that break.
	/// </summary>
	public NewspaperArticleData ReturnElenaArticle()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Ninja Versus\nSurvivalists?");
		newspaperEntryHeadline.Add("Money Was Just 'Resting' In\nAccount, Claims Politician!");
		newspaperEntryHeadline.Add("Tech Giant Closes Doors\nOn Reiker Operation!");
		
		string bodyText = "The Reiker City Review has received reports of skirmishes in a number of inner city locations between survivalists and what Reiker City inhabitant, Dale Fenwick, described as a 'friggin ninja in red armour'. Who is this masked warrior? What's their beef with the survivalists?\n\nThe Reiker City Police Department confirmed that the deaths of a number of individuals wearing military fatigues has occurred, and that an investigation is ongoing. Given the rise in violent clashes between the RCPD and survivalists, this journalist suspects that the investigation is ongoing nowhere!";
		
		
		// Passes 0 as the first constructor argument, as every builder does except
		// ReturnEmiliaArticle, which passes 1.
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
		
	}
	
	/// <summary>
	/// Article for id 3; unlike most builders, its first headline has no line break.
	/// </summary>
	public NewspaperArticleData ReturnCaiaArticle()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Narco Raids on Cultists! Bullies in Blue!");
		newspaperEntryHeadline.Add("Discreet Cleaners Urgently Required\nFor City Office Location!");
		newspaperEntryHeadline.Add("Man Dressed as Rooster Robs Pet Store!");
		
		string bodyText = "The Review has received reports concerning raids against cultist strongholds throughout the city. These operations, allegedly led by RCPD narcotics division are suspected to be targeting the production of the mysterious designer drug, Elysium. A narcotics task force member, who refused to give her name, had this to say:\n\n'I can't discuss an active operation. If you go to print with this, I'll be at your office first thing in the morning with a sniffer dog.'\n\nShadowy government operatives intimidating hard working journalists, who risk everything to tell you the truth! We're living in the eternal darkness of a police state, folks, but fear not, the Review will continue to light the way with the torch of truth!";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
	
	/// <summary>
	/// Article for id 4.
	/// </summary>
	public NewspaperArticleData ReturnEdgarArticle()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Maniac Fire-Bug!\nIs Your Home Safe?");
		newspaperEntryHeadline.Add("Mayor Bowman: We Don't Need The Army - Reiker Can Take Care Of Her Own Problems");
		newspaperEntryHeadline.Add("The Best Deals On\nFire Extinguishers!");
		
		string bodyText = "The Reiker City Review can reveal that all five inner city premises which caught fire in the past week did so - are you sitting down? - as a result of ARSON! We reached out to Fire Chief Owen Marsh for comment:\n\n'This isn't the work of a couple of bored kids. This is someone who intimately understands fire dynamics, and is capable of producing professional quality incendiary devices. Thankfully, the attacks to date have been on disused premises.'";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
	
	
	
	
	/// <summary>
	/// Article for id 1; its first headline differs from the newsEntryStrings title for that id.
	/// </summary>
	public NewspaperArticleData ReturnEmiliaArticle()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Peanuts: Are They Really\nNuts? RCR Investigates!");
		newspaperEntryHeadline.Add("More Violent Clashes Between\nThe RCPD And Survivalists!");
		newspaperEntryHeadline.Add("Cat Is Prime Suspect In\nMurder Investigation!");
		
		string bodyText = "This week, officers from the Reiker City Police Department have come under fire from survivalists more than half a dozen times, resulting in the deaths of eight officers. These attacks have occurred primarily in inner city locations.\n\nAn emergency meeting of sergeants, detectives and officers unanimously voted for the immediate provision of increased firepower and protection, with a majority also supporting the declaration of martial law in Reiker. One RCPD officer, explained:\n\n'We've got service pistols and light vests. They're running around with assault rifles, explosives, and military grade armour. It's like fighting an army. We aren't equipped, staffed or trained to take them on.'\n\nThe mayor's office was unavailable for comment.";
		
		// The only builder in this class that passes 1 as the first argument.
		NewspaperArticleData newspaperData = new NewspaperArticleData(1, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
	
	
	
	/// <summary>
	/// Article for id 2.
	/// </summary>
	public NewspaperArticleData ReturnRayCaseArticle()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Mob Sob!\nMan Beats Up Mafiosi!");
		newspaperEntryHeadline.Add("The Cultists: A Previously\nUndiscovered Type Of Hipster?");
		newspaperEntryHeadline.Add("The Survivalists: Poster\nBoys For Military Chic?");
		
		string bodyText = "One Reiker City Review reader, who was reading an obscure Russian novel on his balcony in Chinatown, witnessed an unexpected altercation between a man in a trench coat and a trio of mobsters.\n\n'The mobsters had baseball bats and were acting all brash. They weren't so tough when he beat the crap out of them, then said something cool as he casually strolled off into the darkness. It was like a Kung Fu movie, or something. I can't remember what he said, but my overall impression was that it was very cool.'";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
	
	
	
	
	/// <summary>
	/// Article for id 5.
	/// </summary>
	public NewspaperArticleData ReturnGangInfightingArticle()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Unholy Gang\nTrinity Infighting?");
		newspaperEntryHeadline.Add("Reiker Motors Announces\nMore Redundancies");
		newspaperEntryHeadline.Add("Three Ways To Tell If\nYour is Neighbour A Cultist!");
		
		string bodyText = "RCPD upper management has reported a dramatic upsurge in arrests, but information on individual incidents is becoming increasingly vague. Is this because the RCPD's involvement has been reduced to that of an after-the-fact meat wagon?\n\nHave the unholy trinity of gangs plaguing our fair city grown tired of operating in their own territories and taken to infighting, or has a new contender entered the fray? It's too early to say, but mark my words: something big is happening in Reiker.";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
	
	/// <summary>
	/// Article for id 6, unlocked below a reputation of -6. It shares all three headlines with
	/// ReturnPositive1Article, and its body differs mainly in the second paragraph.
	/// </summary>
	public NewspaperArticleData ReturnNegative1Article()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Vigilantes Operating\nIn Reiker!");
		newspaperEntryHeadline.Add("Bark From The Grave!\nUndead Pug Terrorises Family!");
		newspaperEntryHeadline.Add("What Are The\nSurvivalists Goals?");
		
		string bodyText = "The reports are coming in too thick and fast to ignore. No, Elvis hasn't been spotted in Reiker (again). A group of unknown citizens, seemingly led by a guy in a red leather jacket and ski mask are hitting Reiker's criminals where it hurts. Forget the lame denial issued from the mayor's office earlier today. This is happening. This is real.\n\nThe vigilantes' clashes with the criminal underworld have resulted in substantial criminal fatalities. These guys are shooting from the hip, taking no prisoners, and letting emergency services to scrape the mess off the pavement. Not cool. Seriously, how many problems have been solved by a trigger-happy masked man?";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
	
	/// <summary>
	/// Article for id 7, unlocked above 6, and only while id 6 is not yet unlocked.
	/// </summary>
	public NewspaperArticleData ReturnPositive1Article()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Vigilantes Operating\nIn Reiker!");
		newspaperEntryHeadline.Add("Bark From The Grave!\nUndead Pug Terrorises Family!");
		newspaperEntryHeadline.Add("What Are The\nSurvivalists Goals?");
		
		string bodyText = "The reports are coming in too thick and fast to ignore. No, Elvis hasn't been spotted in Reiker (again).A group of unknown citizens, seemingly led by a guy in a red leather jacket and ski mask, are hitting Reiker's criminals where it hurts. Forget the lame denial issued from the mayor's office earlier today. This is happening. This is real.\n\nReports so far indicate that the vigilantes' clashes with the criminal underworld have resulted in few to no fatalities – their modus operandi is to incapacitate their foes and leave them hog tied for police. It's no mean feat and a pack of trussed up cultists has to be one hell of a sight!";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);

		
		return newspaperData;
	}
	
	
	/// <summary>
	/// Article for id 8, unlocked below -24 and excluded once id 9 is unlocked.
	/// </summary>
	public NewspaperArticleData ReturnNegative2Article()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Bloody Rampage\nContinues!");
		newspaperEntryHeadline.Add("Lotto Won By\nTime Traveller!");
		newspaperEntryHeadline.Add("Setting Up A Cult\nIn Three Easy Steps!");
		
		string bodyText = "The criminal body count continues to soar, as the group of Reiker citizens called “the Vigilantes” maintain their campaign of carnage against the criminal underworld. Mobsters, survivalists, cultists: everyone's in their sights, and everyone's running scared.\n\nRegardless of the Vigilantes' intent, regardless of their results, their methods are so bloody and brutal it's impossible to imagine a happy outcome. Who the hell do these guys think they are? Under what authority have they assumed the right to turn Reiker into a war zone?";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
	
	
	
	/// <summary>
	/// Article for id 9, unlocked above 24; its third headline is the same as in
	/// ReturnNegative2Article.
	/// </summary>
	public NewspaperArticleData ReturnPositive2Article()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Reiker's\nWhite Knights?");
		newspaperEntryHeadline.Add("Are You Eating This\nNew Superfood?");
		newspaperEntryHeadline.Add("Setting Up A Cult\nIn Three Easy Steps!");
		
		string bodyText = "A source in the RCPD has revealed that intervention by the Vigilantes has lead to the apprehension of over 200 criminals. That's a lot of bad guys behind bars. These Vigilantes are out there risking their lives to make the city safer. They're trying not to kill the murderous psychopaths who are doing their best to kill them.\n\nI'm not a fan of citizens taking the law into their own hands, but if the Vigilantes continue to follow their moral compass, I think they can make a difference.";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
	
	/// <summary>
	/// Article for id 10, which the reputation check never requests.
	/// </summary>
	public NewspaperArticleData ReturnTalGreviouxArticle()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Rural Cult\nAttack Terror!");
		newspaperEntryHeadline.Add("Haunted Cigar\nTerrorises Pensioner!");
		newspaperEntryHeadline.Add("You've Been Walking\nWrong All This Time!");
		
		string bodyText = "Police responding to an emergency call were startled to find a group of beaten and bound cultists on a farm property on the outskirts of Reiker. The target of the attack was thankfully unharmed. The police have not released a statement, but come on: more than a dozen gift wrapped cultists? This one's got the Vigilantes written all over it.\n\nA unnamed source has alleged the presence of Reiker General Surgeon, Natalia Grevioux, though the reason for Ms Grevioux's attendance remains unknown. Colleagues have described Natalia as 'somewhat distant' and 'diligent' while the dean of her department described her as 'a first-rate surgeon'. Her legal team have opted not to comment on the matter.";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}

	/// <summary>
	/// Article for id 11, the last value in NewpaperArticleEnums, also never requested by the
	/// reputation check.
	/// </summary>
	public NewspaperArticleData ReturnMafiaNightclubArticle()
	{
		List<string> newspaperEntryHeadline = new List<string>();
		newspaperEntryHeadline.Add("Vigilantes Renovate\nMafia Gin Joint!");
		newspaperEntryHeadline.Add("Wasps' Nest Looks Like\nMayor Bowman's Face!");
		newspaperEntryHeadline.Add("Possessed Vacuum\nCleaner Horror!");
		
		string bodyText = "There's something new about Downtown Sicily. No, this isn't a puff piece. I'm serious, the place looks a flaming jumbo jet filled with TNT piled into it. Scorch marks from what can only be explosives compete with gouts of congealing mobster blood for wall space. Fixtures, chewed up beyond recognition stand above the twinkling 9mm carpet. \n\nLet's get serious here. Downtown Sicily opened what, 15 years ago? EVERYONE knew the place was a mob joint. NOBODY did anything about it. You may or may not agree with the Vigilantes' methods, but you can't fault their process: see something that needs to be done. Do it.";
		
		NewspaperArticleData newspaperData = new NewspaperArticleData(0, newspaperEntryHeadline, bodyText);
		
		return newspaperData;
	}
}
