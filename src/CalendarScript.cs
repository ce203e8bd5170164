using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class CalendarScript : MonoBehaviour
{
    // Singleton instance
    public static CalendarScript instance = null;

	public int[] monthDayTemplate;

	[Header("Info")]	// Info we need to save
	int current_day;
	int current_month;
	int current_year;

	// Events
	public List<EventInfo> Events; // Events that determine which game things we do on what days, also used by minimised calendar
	public List<EventInfo> Events2; // Events that are only used to let player know of upcoming events, not necesarily gamebreaking
	List<Event_ItemRelease> ItemReleaseDates; // These don't need to repeat (though there's no point in having data for old dates in save)

	// Sprites to replace generic item relases with when there's too many
	public Sprite moreItemsReleased;

	[Header("Minimised Calendar")]
	int monthStartsWith = 4; // 1 Mon, 2 Tue, 3 Wed, .... 7 Sun

	// UI Numbers, animations
	public Text Mini_DayTxt;
	public TextSizeAnim Mini_Day_TextAnim;	// Day
	public Animator Mini_EventsAnimator; 	// Things in that event section
	public Animator Mini_Events2Animator;	// Things in event2 section
	int weekDay = 4;

	// Instantiated Events
	public List<GameObject> EventGameObjects;
	public List<GameObject> Event2GameObjects;
	public GameObject Events2Content;

	// rest is fine by being only on prefabs
	public GameObject EventPrefab;

	bool dayAnimCompleted = true;

	[Header("Maximised Calendar")]
	// If player clicks on some new date, we need to save what was there
	public int max_year; 	// Current year
	public int max_month;	// Current month
	public int max_day;		// Chosen day
	int max_monthStartsWith; // 1 Mon, 2 Tue, 3 Wed, .... 7 Sun

	// Non-rest is fine by being only on prefabs
	public GameObject Max_Calendar;
	public Text Max_DateText;
	public Transform Max_CalendarContent;
	public Transform Max_EventContent;
	public GameObject CalendarDayPrefab;
	public Color[] Max_CalendarDayColors;
	List<GameObject> Max_CalendarDays = new List<GameObject>();
	List<GameObject> Max_Events = new List<GameObject>();
	int Max_selectedDay;
	int Max_selectedMonth;

	// Prevents going back more than two months, if equal to current month, prev month inreactable
	public Button Max_NextMonthButton;
	public Button Max_PreviousMonthButton;

	public GameObject[] Max_Info_General;
	public GameObject[] Max_Info_Rewards;
	public Text Max_EventTitle;

	public GameObject Max_AllEventInfo;
	public GameObject Max_ChosenIndicator;

	[Header("Others")]
	public UnboxManager UnboxScript;
	public BitcoinManager BTCManager;
	public BenchmarkChooseUI BenchChooseUI;



	[Header("Emails")]
	int questCooldown;
	bool unredEmail;

	public GameObject Mail_Button; // for red cross off thing


    void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	// -------------------------
	// DEBUG STUFF
	// -------------------------
	public void HACK_NEXTYEAR()
	{
		for (int i = 0; i < 360; i++)
		{
			NextDay();
		}
	}

	public void HACK_SkipDays(int days)
	{
		for (int i = 0; i < days; i++)
		{
			NextDay();
		}
	}


	// Called when scene starts
    void Start()
    {
		// Makes sure we refresh benchmark difficulties (this has to happen AFTER done benchmark!)
        for (int i = 0; i < AllItems.instance.allEventsStrings.Count; i++)
		{
			if (AllItems.instance.allEvents[AllItems.instance.allEventsStrings[i]].isThisBenchmark)
			{
				(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[i]] as BenchmarkInfo).GetOpponents();
			}
		}

		current_day = AllItems.instance.otherData.day;
		current_month = AllItems.instance.otherData.month;
		current_year = AllItems.instance.otherData.year;



		// Dates are packed as year*10000 + month*100 + day, so 2024-05-07 becomes 20240507 and
		// plain integer comparison orders them chronologically.
		int date = AllItems.instance.FormatDate(current_year, current_month, current_day);
		
		// Checks all events and updates their spawn date and all if needed to current date
		for (int i = 0; i < AllItems.instance.allEventsStrings.Count; i++)
		{
			if (AllItems.instance.allEvents[AllItems.instance.allEventsStrings[i]] != null)
			{
				// Each stored event's spawn date is rolled forward before any calendar day lists
				// are filled from it.
				AllItems.instance.allEvents[AllItems.instance.allEventsStrings[i]] = Event_UpdateToDate(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[i]], date);
			}
		}

		// If new save is made, this prepares everything as it should be
		AllItems.instance.PrepareCalendarForLoad();
		Calendar_Refresh_EventSpawnInfo(current_year, current_month, current_day);
		monthDayTemplate[2] = checkIfLeapYear(current_year) ? 29 : 28;
		monthStartsWith = ((int)new DateTime(current_year, current_month, 1).DayOfWeek + 6) % 7 + 1;


		ItemReleaseDates = AllItems.instance.LoadAllItemReleaseInfo();
		// A non-empty saved list means release events already exist. Only the saved ones are
		// re-added to the day lists, and nothing is regenerated here.
		if (ItemReleaseDates.Count > 0) // Generates Item releases not in save yet (only generates constant ones!)
		{
			Calendar_LoadItemReleaseDates();
		}
		else // If there's nothing saved, we need to generate item release dates
		{
			Calendar_Generate_ItemReleases();
		}

		// No need for non-constant item releases, generated only as we got to the new day
		

		Calendar_Generate_Benchmarks_Constant();
		Calendar_Generate_Benchmarks_NonConstant();
		Calendar_Generate_CustomEvents_Constant();


		AllItems.instance.SaveAllEvents();

		Mini_Refresh();
		Mini_SpawnEvents();



		// If player did this right after NextDay(), we need to refresh data on dictinary because of that
		if (PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "NextDay") == 1)
		{
			NextDay();

			PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "NextDay", 0);
			// The benchmark date uses the same year*10000 + month*100 + day packing as the rest of
			// the calendar.
			PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "didBenchmarkDate", (AllItems.instance.otherData.year * 10000) + (AllItems.instance.otherData.month * 100) + AllItems.instance.otherData.day);


			string generateDictKey = PlayerPrefs.GetString(AllItems.instance.currentSaveName + "NextDay_benchSpawnDict");
			Debug.Log ("spawnDict " + generateDictKey);

			// The key must name a BenchmarkInfo entry. The "as" cast yields null for any other
			// event type.
			AllItems.instance.allEvents[generateDictKey] = RefreshBenchDifficulty(AllItems.instance.allEvents[generateDictKey] as BenchmarkInfo);
		}


		RecheckEmails();
	}

	/// <summary>
	/// Restores the quest cooldown, defaulting to 2 days on a fresh save, and shows the mail button
	/// if there is unread mail or any letter still waiting to be generated.
	/// </summary>
	void RecheckEmails()
	{
		questCooldown = PlayerPrefs.GetInt (AllItems.instance.currentSaveName + "questCooldown", 2);

		unredEmail = PlayerPrefsX.GetBool(AllItems.instance.currentSaveName + "unredEmail", false);
		if (unredEmail)
		{
			Mail_Button.SetActive(true);
		}

		int ungeneratedLetters = PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "ungeneratedLetters", 0);
		if (ungeneratedLetters != 0)
		{
			Mail_Button.SetActive(true);
		}
	}

	/// <summary>
	/// Runs once per day. While the cooldown is positive it only counts down, so no roll happens on
	/// those days.
	/// </summary>
	void TryToGenerateEmail() // Day one
	{
		if (questCooldown > 0)
		{
			questCooldown--;
		}
		else if (UnityEngine.Random.Range(0, 5) == 1) // If there's no quest cooldown, start rolling -- 1/5 Chance to generate a quest
		{
			Mail_Button.SetActive(true);
			unredEmail = true;
			// Same exclusive bound: the new cooldown is 10 to 19 days.
			questCooldown = UnityEngine.Random.Range(10, 20);
            // 10 is the example quest for now
            int newamount = PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "ungeneratedLetters", 0);
            int[] UngenID = PlayerPrefsX.GetIntArray (AllItems.instance.currentSaveName + "ungeneratedIDs", 0, 0);
			newamount++;
            // The ID list grows by exactly one, and the new quest ID goes in the last slot.
            UngenID = IncreaseArraySize (UngenID, newamount);
            UngenID [newamount - 1] = 10;
			PlayerPrefs.SetInt (AllItems.instance.currentSaveName + "ungeneratedLetters", newamount);
			PlayerPrefsX.SetIntArray (AllItems.instance.currentSaveName + "ungeneratedIDs", UngenID);
		}
		// The cooldown is saved on every call, including the countdown-only days, so a reload
		// keeps the count.
		PlayerPrefs.SetInt (AllItems.instance.currentSaveName + "questCooldown", questCooldown);
	}

	public void PressedOnUnredMail()
	{
		unredEmail = false;
		PlayerPrefsX.SetBool (AllItems.instance.currentSaveName + "unredEmail", unredEmail);
	}

	// Copies the array into a new one of the given size
	int[] IncreaseArraySize(int[] Array, int count)
	{
		int[] oldArray = Array;
		Array = new int[count];
		for (int i = 0; i < oldArray.Length; i++)
		{
			Array[i] = oldArray[i];
		}
		return Array;
	}


	// --------------------------
	// NextDay
	//
	// Note, might be affected by ongoing events in the future
	// --------------------------

	// Days pass, maximised or mac are irrelevant
	public void NextDay()
	{
		// DATE LOGIC
		 // DATE LOGIC - DAY
		current_day++;
		// monthDayTemplate is indexed by month number 1 to 12, so day 32 in a 31-day month moves
		// on to the next month.
		if (current_day > monthDayTemplate[current_month]) // Going to next month and generating new Item Release Dates
		{
			NextMonth();
		}

		// Changes mini UI
		if (dayAnimCompleted)
		{
			Mini_Day_TextAnim.Anim2_Start();
			dayAnimCompleted = false;
		}
		Mini_EventsAnimator.SetTrigger("GoBack");
        Mini_EventsAnimator.fireEvents = true;
        Mini_Events2Animator.SetTrigger("GoBack");
        Mini_Events2Animator.fireEvents = true;

		weekDay++;
		// weekDay cycles 1 to 7, and the 30-day look-ahead is regenerated only when it wraps. That
		// keeps the calendar filled at least a week beyond today.
		if (weekDay > 7) // Next Week
		{
			weekDay = 1;

			// Change max UI
			Max_ResetCalendar();

			Calendar_Refresh_EventSpawnInfo(current_year, current_month, current_day);
			Calendar_Generate_Benchmarks_Constant();
			Calendar_Generate_CustomEvents_Constant();

			// Saving here stores the spawn dates just advanced by the refresh. Without it, a
			// reload would bring back old spawn dates and expired events.
			AllItems.instance.SaveAllEvents(); // Once calendar generation is complete we save all spawn dates, not doing this would result in not updated spawn dates and old events available

			Mini_Refresh();
			Mini_SpawnEvents();
		}

		// Saving current date

		SaveDate();
		

		// DAY LOGIC
		for (int i = 0; i < AllItems.instance.Calendar[current_month][current_day].Count; i++)
		{
			if (AllItems.instance.Calendar[current_month][current_day][i].type == EventInfo.EVENT_TYPE.E_SHOP_RESTOCK)
			{
				AllItems.instance.GenerateItemStockParts();
				break;
			}
		}
		// Unbox Stuff
		UnboxScript.ShippmentDayOver();

		// BTC Stuff
		BTCManager.MineBitcoinDay();

		// Emails
		TryToGenerateEmail();

		AllItems.instance.SaveAll();
		if (current_day == 1)
		{
			AllItems.instance.SaveBackup();
		}
	}


	public void NextMonth()
	{
		// Changes the starting day (Mon, Tue, Wed...) for later use
		monthStartsWith = nextMonthStartsWith(current_month, monthStartsWith);


		// Refreshes that month in calendar, all previous data saved so it's not a problem
		AllItems.instance.Calendar[current_month].Clear();
		for (int i = 0; i < 35; i++)
		{
			AllItems.instance.Calendar[current_month].Add(new List<EventInfo>());
		}

		// Removing all itemRelease events that were on that month (no problem unless player left game for a lot of time)
		for (int i = ItemReleaseDates.Count - 1; i >= 0; i--)
		{
			// If item release happened on that month, delete it from save & ... 
			if (ItemReleaseDates[i].custom_month == current_month)
			{
				ItemReleaseDates.RemoveAt(i);
			}
		}

		// DATE LOGIC - MONTH

		current_day = 1;
		current_month++;
		if (current_month > 12) // Next year logic, needed for year logic
		{
			NextYear();
		}

		SaveDate();

		// Generation reads the date back from otherData, so SaveDate has to run first.
		Calendar_Generate_ItemReleases();
		AllItems.instance.SaveAllItemReleaseInfo(ItemReleaseDates);

		Calendar_Generate_Benchmarks_NonConstant();

		Max_ResetCalendar();
	}

	public void NextYear()
	{
		// If player left game for about 20 years and it's the end of the week, it might throws an error because it's checking all the days
		current_month = 1;

		current_year++;
		// February's length is stored in the shared template, so every later lookup of month 2
		// follows the current year.
		if (checkIfLeapYear(current_year))
		{
			monthDayTemplate[2] = 29;
		}
		else
		{
			monthDayTemplate[2] = 28;
		}
	}

	static bool checkIfLeapYear(int year)
    {       
        //If a year is multiple of 400, 
        //then it is a leap year 
        if (year % 400 == 0) 
            return true; 
          
        //Else If a year is multiple of 100, 
        //then it is not a leap year 
        if (year % 100 == 0) 
            return false; 
          
        //Else If a year is multiple of 4, 
        //then it is a leap year 
        if (year % 4 == 0) 
            return true; 
        return false; 
    } 

	/// <summary>
	/// Shifts the weekday by the month length mod 7. With a 31-day month, start 4 gives 4+3 = 7,
	/// and start 6 gives 9, which wraps to 2. Result is 1 to 7 (1 = Mon).
	/// </summary>
	int nextMonthStartsWith(int month, int thisMonthStartedWith)
	{
		thisMonthStartedWith += monthDayTemplate[month] - (monthDayTemplate[month] / 7 * 7);

		if (thisMonthStartedWith > 7)
		{
			thisMonthStartedWith -= 7;
		}
		Debug.Log("Next Month Starts With" + thisMonthStartedWith);
		return thisMonthStartedWith;
	}

	/// <summary>
	/// month must be the month being stepped back into, because its own length sets the shift.
	/// Start 2 before a 31-day month gives 2-3 = -1, which wraps to 6.
	/// </summary>
	int previousMonthStartsWith(int month, int thisMonthStartedWith)
	{
		thisMonthStartedWith -= (monthDayTemplate[month] - (monthDayTemplate[month] / 7 * 7));	// Weird rounding coding just to confirm rounding xd

		if (thisMonthStartedWith > 7)
		{
			thisMonthStartedWith -= 7;
		}

		if (thisMonthStartedWith < 1)
		{
			thisMonthStartedWith += 7;
		}
		Debug.Log("Previous Month Starts With" + thisMonthStartedWith);
		return thisMonthStartedWith;
	}

	/// <summary>
	/// Adds release events for items released from the current month to the end of this year. It
	/// also adds those released next year in months already passed this year, because their month
	/// slots are free again.
	/// </summary>
	public void Calendar_Generate_ItemReleases()
	{
		Debug.Log("Calendar_Generate_ItemReleases");


		// DATE LOGIC
        current_day = AllItems.instance.otherData.day; // DATE LOGIC - DAY
        current_month = AllItems.instance.otherData.month; // DATE LOGIC - MONTH
        current_year = AllItems.instance.otherData.year; // DATE LOGIC - YEAR

		// Generating Item Releases -- !! ITEMS IN SHOP MUST BE GENERATED BEFORE DOING THIS - otherwise indexes don't match !!
		for (int j = 0; j < AllItems.instance.allItems.Count; j++) // All item types
		{
			for (int i = 0; i < AllItems.instance.allItems[j].Length; i++) // Items per item type
			{
				// If the item is released this year, this month or later
				if ((current_year == AllItems.instance.allItems[j][i].releaseDate / 10000) && AllItems.instance.FormatDate_GetMonth(AllItems.instance.allItems[j][i].releaseDate) >= current_month)
				{
					// Spawn an item release event if it's not already have been made
					if (!checkIfItemReleaseDateExists(AllItems.instance.allItems[j][i], AllItems.instance.Calendar[AllItems.instance.FormatDate_GetMonth(AllItems.instance.allItems[j][i].releaseDate)][AllItems.instance.FormatDate_GetDay(AllItems.instance.allItems[j][i].releaseDate)])) // If it already exists, don't create a duplicate!
					{
						// A copy is instantiated so each release carries its own icon, name and
						// date, without changing the shared "itemrelease" template.
						Event_ItemRelease item = GameObject.Instantiate((Event_ItemRelease)AllItems.instance.allEvents["itemrelease"]);
						item.icon = AllItems.instance.allItems[j][i].sprite;

						item.name = AllItems.instance.allItems[j][i].name;
						item.custom_index = AllItems.instance.allItems[j][i].index;
						item.custom_type = AllItems.instance.allItems[j][i].type;

						// Generates a dateNumber
						item.custom_day = AllItems.instance.allItems[j][i].releaseDate % 100;
						item.custom_month = (AllItems.instance.allItems[j][i].releaseDate / 100) % 100;
						item.custom_year = AllItems.instance.allItems[j][i].releaseDate / 10000;
						item.type = EventInfo.EVENT_TYPE.E_ITEM_RELEASED;

						// Save that item release event
						ItemReleaseDates.Add(item);
						// Add an event to Calendar on that day of release
						AllItems.instance.Calendar[item.custom_month][item.custom_day].Add(item);
					}
				}
				else if (current_year == (AllItems.instance.allItems[j][i].releaseDate / 10000) - 1 && AllItems.instance.otherData.month > (AllItems.instance.allItems[j][i].releaseDate / 100) % 100)
				{
					// If the item is released next year, in a month before the current one
					if (!checkIfItemReleaseDateExists(AllItems.instance.allItems[j][i], AllItems.instance.Calendar[AllItems.instance.FormatDate_GetMonth(AllItems.instance.allItems[j][i].releaseDate)][AllItems.instance.FormatDate_GetDay(AllItems.instance.allItems[j][i].releaseDate)])) // If it already exists, don't create a duplicate!
					{
						Event_ItemRelease item = GameObject.Instantiate((Event_ItemRelease)AllItems.instance.allEvents["itemrelease"]);
						item.icon = AllItems.instance.allItems[j][i].sprite;

						item.name = AllItems.instance.allItems[j][i].name;
						item.custom_index = AllItems.instance.allItems[j][i].index;
						item.custom_type = AllItems.instance.allItems[j][i].type;

						// Generates a dateNumber
						item.custom_day = AllItems.instance.allItems[j][i].releaseDate % 100;
						item.custom_month = (AllItems.instance.allItems[j][i].releaseDate / 100) % 100;
						item.custom_year = AllItems.instance.allItems[j][i].releaseDate / 10000;
						item.type = EventInfo.EVENT_TYPE.E_ITEM_RELEASED;

						// Save that item release event
						ItemReleaseDates.Add(item);
						// Add an event to Calendar on that day of release
						AllItems.instance.Calendar[item.custom_month][item.custom_day].Add(item);
					}
				}
			}
		}
		AllItems.instance.SaveAllItemReleaseInfo(ItemReleaseDates);
	}
	

	/// <summary>
	/// Places every repeating benchmark into the day lists for each occurrence from today up to
	/// about 30 days ahead.
	/// </summary>
	public void Calendar_Generate_Benchmarks_Constant()
	{
		Debug.Log("GenerateBenchmarks Constant");
		int date = (current_year * 10000) + (current_month * 100) + current_day;

		// Within next 30 days
		for (int j = 0; j < AllItems.instance.allEventsStrings.Count; j++) // loops through all events in string list
		{
			// Event types up to 9 are benchmarks, and higher values are custom events. The same
			// split is used throughout this class.
			if ((int)(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].type) <= 9) // Only BENCHMARK type events - Week/Month/Year/Constant
			{
				if (AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].spawn_Constant)
				{
					// Get 30 days upcoming
					int max_dateInFuture = current_day + 30;
					if (max_dateInFuture > monthDayTemplate[current_month])
					{
						max_dateInFuture -= monthDayTemplate[current_month];
						max_dateInFuture += AllItems.instance.FormatDate(current_year + current_month / 12, current_month % 12 + 1, 0);
					}
					else
					{
						max_dateInFuture += (current_year * 10000) + (current_month * 100);
					}

					int eventDate = AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].spawn_date;
					// The loop is capped at 30 occurrences. It stops at the first date before
					// today or past the end date.
					for (int k = 0; k < 30 && max_dateInFuture > eventDate; k++) // Loop through until we're 30 days ahead or max date
					{
						// If it's in this month & Event didn't already expire
						if ((eventDate < max_dateInFuture) && (eventDate >= date))
						{
							// Spawn upcoming event on a day it should be spawned
							int convMonth = AllItems.instance.FormatDate_GetMonth(eventDate);
							int convDay = AllItems.instance.FormatDate_GetDay(eventDate);
							// The event index is checked against the target day, so events already
							// placed by earlier weekly runs are not added again.
							if (!checkIfEventExists(convDay, convMonth, AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].index))
							{
								AllItems.instance.Calendar[AllItems.instance.FormatDate_GetMonth(eventDate)][AllItems.instance.FormatDate_GetDay(eventDate)].Add(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]]);
							}

							eventDate += AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].spawn_repeatIn;
							// Adding spawn_repeatIn only raises the day field. The overflow pass
							// carries it into the next month.
							eventDate = FormatDate_CheckForOverflow(eventDate);
						}
						else
						{
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Each one-off benchmark is placed once on its own date: this year, or next year if its month
	/// has already passed this year.
	/// </summary>
	public void Calendar_Generate_Benchmarks_NonConstant()
	{
		// Non constant events only happen once, no repeating & we need not to care about overflow!

		EventInfo eventin;

		int eventYear;
		int eventMonth;
		int eventDay;

		// Within next 30 days
		for (int j = 0; j < AllItems.instance.allEventsStrings.Count; j++) // loops through all events in string list
		{
			if ((int)(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].type) <= 9) // Only BENCHMARK type events - Week/Month/Year/Constant
			{
				eventin = AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]];	// We use so much of it
				if (!eventin.spawn_Constant)
				{
					eventYear = eventin.spawn_date / 10000;
					eventMonth = (eventin.spawn_date / 100) % 100;
					eventDay = eventin.spawn_date % 100;


					if (!checkIfEventExists(eventDay, eventMonth, AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].index))
					{

						// If it's in this month & Event didn't already expire
						if (eventYear == AllItems.instance.otherData.year)
						{
							// Spawn upcoming event on a day it should be spawned
							
							
							AllItems.instance.Calendar[eventMonth][eventDay].Add(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]]);
							
						}
						else if (eventYear > AllItems.instance.otherData.year && eventMonth < AllItems.instance.otherData.month) // If it goes over new year
						{
							AllItems.instance.Calendar[eventMonth][eventDay].Add(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]]);
						}

					}

				}
			}
		}

	}

	
	/// <summary>
	/// Same placement as the constant benchmarks, applied to repeating events of types above 9.
	/// </summary>
	public void Calendar_Generate_CustomEvents_Constant() // ALMOST THE SAME AS GENERATE_BENCHAMRKS_CONSTANT
	{
		Debug.Log("Calendar_Generate_CustomEvents_Constant");
		// Same thing we don't have item releases here - only "custom" ones

		int date = (current_year * 10000) + (current_month * 100) + current_day;

		// Within next 30 days
		for (int j = 0; j < AllItems.instance.allEventsStrings.Count; j++) // loops through all events in string list
		{
			if ((int)(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].type) > 9) // Only non-benchmark (custom) events
			{
				if (AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].spawn_Constant)
				{
					
					// Get 30 days upcoming
					int max_dateInFuture = current_day + 30;
					if (max_dateInFuture > monthDayTemplate[current_month])
					{
						max_dateInFuture -= monthDayTemplate[current_month];
						max_dateInFuture += AllItems.instance.FormatDate(current_year + current_month / 12, current_month % 12 + 1, 0);
					}
					else
					{
						max_dateInFuture += (current_year * 10000) + (current_month * 100);
					}
					Debug.Log("endDate: " + max_dateInFuture);

					int eventDate = AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].spawn_date;
					for (int k = 0; k < 30 && max_dateInFuture > eventDate; k++) // Loop through until we're 30 days ahead or max date
					{
						// If it's in this month & Event didn't already expire
						if ((eventDate < max_dateInFuture) && (eventDate >= date))
						{
							// Spawn upcoming event on a day it should be spawned
							int convMonth = AllItems.instance.FormatDate_GetMonth(eventDate);
							int convDay = AllItems.instance.FormatDate_GetDay(eventDate);
							if (!checkIfEventExists(convDay, convMonth, AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].index))
							{
								AllItems.instance.Calendar[AllItems.instance.FormatDate_GetMonth(eventDate)][AllItems.instance.FormatDate_GetDay(eventDate)].Add(AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]]);
							}

							eventDate += AllItems.instance.allEvents[AllItems.instance.allEventsStrings[j]].spawn_repeatIn;
							eventDate = FormatDate_CheckForOverflow(eventDate);
						}
						else
						{
							break;
						}
					}
					
				}
			}
		}
	}

	// Loads note instantiated events from previous sessions, they are stored in the save file
	public void Calendar_LoadItemReleaseDates()
	{
		Debug.Log("Calendar_LoadItemReleaseDates");

		Event_ItemRelease loadedEvent;
		for (int i = 0; i < ItemReleaseDates.Count; i++)
		{
			loadedEvent = ItemReleaseDates[i];	// Make a local var so I can edit it's icon

			// Sets the icon to the saved ID
			// If we don't do this it will still have the original icon - Food for Thought, why are Scriptable Objects never changed?
			loadedEvent.icon = AllItems.instance.allItems[loadedEvent.custom_type][loadedEvent.custom_index - 1].sprite;	
			AllItems.instance.Calendar[loadedEvent.custom_month][loadedEvent.custom_day].Add(loadedEvent);
		}
	}
	

	// Checks from day 1 on if there's an event on that day, if not we don't need to worry baout it
	bool checkIfEventExists(int day, int month, int eventID)	// Have a thought, IF there are TONS upon EVEN MORE TONS of events, we can just create a smaller battle royal for a winner and work with less of them!
	{
		for (int j = 0; j < AllItems.instance.Calendar[month][day].Count; j++)
		{
			if (AllItems.instance.Calendar[month][day][j].index == eventID)
			{
				return true;
			}
		}
		return false;
	}

	// Checks from day 1 on if there's an event on that day, if not we don't need to worry baout it
	bool checkIfItemReleaseDateExists(Item item, List<EventInfo> calendarDay)	// Have a thought, IF there are TONS upon EVEN MORE TONS of events, we can just create a smaller battle royal for a winner and work with less of them!
	{
		for (int j = 0; j < calendarDay.Count; j++)
		{
			if ((int)calendarDay[j].type > 9) // If it's not a benchmark
			{
				if (((CustomEvent)calendarDay[j]).custom_index == item.index && ((CustomEvent)calendarDay[j]).custom_type == item.type)
				{
					return true;
				}
			}
		}
		return false;
	}

	// Updates event spawn day to current date
	public EventInfo Event_UpdateToDate(EventInfo thisEvent, int date)
	{
		// With spawn_repeatIn at 0 or below the date could never advance, so such events are left
		// as they are.
		if (thisEvent.spawn_repeatIn > 0)
		{
			// date is compared as a packed yyyymmdd value, so it must use the same packing as
			// spawn_date.
			while (thisEvent.spawn_date < date)
			{
				thisEvent.spawn_date += thisEvent.spawn_repeatIn;
				thisEvent.spawn_date = FormatDate_CheckForOverflow(thisEvent.spawn_date);
			}
		}

		return thisEvent;
	}

	/// <summary>
	/// Carries one month of overflow: day 35 in January (31 days) becomes February 4. A day more
	/// than one month too long is only partly carried.
	/// </summary>
	public int FormatDate_CheckForOverflow(int formatedDate)
	{
		// Setting up tehcnicalities

		int day = AllItems.instance.FormatDate_GetDay(formatedDate);
		int month = AllItems.instance.FormatDate_GetMonth(formatedDate);
		int year = AllItems.instance.FormatDate_GetYear(formatedDate);

		int maximumDaysInMonth = monthDayTemplate[month];
		// February is checked against that date's own year, not the template, because the date can
		// fall in a different year from the current one.
		if (month == 2 && checkIfLeapYear(year))
		{
			maximumDaysInMonth = 29;
		}

		if (day > maximumDaysInMonth) // If after coversion there's an overflow, remove days and advance the month and sometimes year
		{
			day -= maximumDaysInMonth;
			month++;
			if (month > 12)
			{
				month = 1;
				year++;
			}

			formatedDate = AllItems.instance.FormatDate(year, month, day);
		}
		return formatedDate;
	}

	/// <summary>
	/// Steps every constant event forward by its repeat interval until it falls on or after the
	/// given date, carrying overflow into the next month or year.
	/// </summary>
	public void Calendar_Refresh_EventSpawnInfo(int year, int month, int day) // Setting all of these to current date
	{
		Debug.Log("Calendar_Refresh_EventSpawnInfo");
		int beginningDate = AllItems.instance.FormatDate(year, month, day);
		EventInfo thisEvent;

		int convDay;
		int convMonth;
		int convYear;
		for (int i = 0; i < AllItems.instance.allEventsStrings.Count; i++)
		{
			thisEvent = AllItems.instance.allEvents[AllItems.instance.allEventsStrings[i]];

			if (thisEvent.spawn_Constant)
			{
				while (thisEvent.spawn_date < beginningDate)
				{
					convDay = AllItems.instance.FormatDate_GetDay(thisEvent.spawn_date);
					convMonth = AllItems.instance.FormatDate_GetMonth(thisEvent.spawn_date);
					convYear = AllItems.instance.FormatDate_GetYear(thisEvent.spawn_date);

					convDay += thisEvent.spawn_repeatIn;
					// This uses the template length for the month, so February follows whatever
					// year the template was last set for.
					if (convDay > monthDayTemplate[convMonth])
					{
						convDay -= monthDayTemplate[convMonth];

						convMonth ++;

						if (convMonth > 12)
						{
							convMonth = 1;
							convYear ++;
						}
					}
					thisEvent.spawn_date = AllItems.instance.FormatDate(convYear, convMonth, convDay);
				}
				AllItems.instance.allEvents[AllItems.instance.allEventsStrings[i]] = thisEvent;
			}
		}
	}
	


	void RefreshAllBenchmarkDifficulty()
	{

	}

	/// <summary>
	/// Place history is only judged once every slot is filled, because a 0 marks an empty slot.
	/// History 1,2,3 gives a mean place of 2.
	/// </summary>
	BenchmarkInfo RefreshBenchDifficulty(BenchmarkInfo bench)
	{
		float meanPlace = 0;
		for (int i = 0; i < bench.placeHistory.Length; i++)
		{
			Debug.Log("bench.placeHistory[i] = " + bench.placeHistory[i]);
			
			if (bench.placeHistory[i] == 0) // If any of the values = 0 then dictionary IS NOT FULL!
			{
				meanPlace = 0;
				break;
			}
			else
			{
				meanPlace += bench.placeHistory[i];
			}
		}

		if (meanPlace > 0)
		{
			meanPlace /= bench.placeHistory.Length;

			// A lower place is better. A mean at or under levelUpMin raises difficulty, and one at
			// or above levelDownMin lowers it.
			if (meanPlace <= bench.levelUpMin)
			{
				// Level up & reset
				LevelUpBenchDifficulty(bench, true);
				bench = ResetBenchPlaceHistory(bench);
			}
			else if (meanPlace >= bench.levelDownMin)
			{
				// Level down & reset
				if (bench.streak)
				{
					bench.difficulty = bench.minDifficulty;
					AllItems.instance.SaveAllEvents();
				}
				else
				{
					LevelUpBenchDifficulty(bench, false);
				}
				

				// History is cleared after any change, so the next judgement needs a full set of
				// new places.
				bench = ResetBenchPlaceHistory(bench);
			}
		}
		
		return bench;
	}

	BenchmarkInfo ResetBenchPlaceHistory(BenchmarkInfo bench)
	{
		for (int i = 0; i < bench.placeHistory.Length; i++)
		{
			bench.placeHistory[i] = 0;
		}

		return bench;
	}

	/// <summary>
	/// Difficulty moves by one step and stays within minDifficulty to maxDifficulty. The result is
	/// saved right away.
	/// </summary>
	void LevelUpBenchDifficulty(BenchmarkInfo bench, bool levelUp)
	{
		if (levelUp)
		{
			if (bench.difficulty < bench.maxDifficulty)
			{
				bench.difficulty++;
			}
		}
		else
		{
			if (bench.difficulty > bench.minDifficulty)
			{
				bench.difficulty--;
			}
		}
		AllItems.instance.SaveAllEvents();
	}


	// Reason for not detecting on next day is that animator takes ~ some time to stretch the numbers back to normal
	public void DayAnimCompleted()
	{
		dayAnimCompleted = true;

		if (int.Parse(Mini_DayTxt.text) != current_day)
		{
			dayAnimCompleted = false;
			Mini_Day_TextAnim.Anim2_Start();
		}
	}

	/// <summary>
	/// Events are respawned only after the retract animation, so the old icons are not replaced
	/// while still on screen.
	/// </summary>
	public void EventBackroundRetracted()
	{
		Mini_DeleteEvents();
		Mini_SpawnEvents();
	}


	public void Mini_Refresh()
	{
		Mini_DayTxt.text = AllItems.instance.otherData.day.ToString();
	}

	public void Mini_SpawnEvents()
	{
		bool itemRelease = false;
		Events.Clear();
		Events2.Clear();

		
		// Events are read from the saved date in otherData, not current_day, so SaveDate must run
		// before this.
		if (AllItems.instance.Calendar[AllItems.instance.otherData.month][AllItems.instance.otherData.day].Count >= 1) // If there's any event on that day...
		{
			// Going through all events on that day
			foreach (EventInfo eventInfo in AllItems.instance.Calendar[AllItems.instance.otherData.month][AllItems.instance.otherData.day])
			{
				// Each entry is instantiated, so opponent and reward setup changes only this copy
				// and not the shared event asset.
				EventInfo Event = Instantiate(eventInfo);
				// Asinging custom values to events spawned
				if (Event.isThisBenchmark) // If it's a benchmark we need to generate opponents
				{
					(Event as BenchmarkInfo).GetOpponents();
					(Event as BenchmarkInfo).RefreshCashRewards();
					(Event as BenchmarkInfo).RefreshItemRewards();
					(Event as BenchmarkInfo).RefreshOpponentDifficulty();
					(Event as BenchmarkInfo).MixOpponents();
					Events.Add(Event);
				}
				else if (Event.type == EventInfo.EVENT_TYPE.E_ITEM_RELEASED || Event.index == -1) // If it's a item release or "index -1" (Item shortage), we add it as item release
				{
					if (!itemRelease)
					{
						Event.icon = moreItemsReleased;
						itemRelease = true;
						Events2.Add(Event);
					}
				}
				else if (!(Event.type == EventInfo.EVENT_TYPE.E_ITEM_RELEASED) && !(Event.index == -1))
				{
					Events2.Add(Event);
				}
			}
		}
		// Generates additional prefabs if there's not enough of ikons to spawn into the events

		while (EventGameObjects.Count < Events.Count)
		{
			EventGameObjects.Add(Instantiate(EventPrefab, Mini_EventsAnimator.transform));
		}

		for (int i = 0 ; i < Events.Count; i++)
		{
			EventGameObjects[i].GetComponent<EventIcon>().Event = Events[i];
			EventGameObjects[i].GetComponent<EventIcon>().Refresh();
			EventGameObjects[i].SetActive(true);
		}


		// Two because we need to disable the icon part of prefab
		while (Event2GameObjects.Count < Events.Count + Events2.Count)
		{
			Event2GameObjects.Add(Instantiate(EventPrefab, Events2Content.transform));
		}

		for (int i = 0 ; i < Events.Count + Events2.Count; i++)
		{
			Event2GameObjects[i].SetActive(true);
			if (i < Events.Count)
			{
				Event2GameObjects[i].GetComponent<Image>().enabled = false;
			}
			else
			{
				Event2GameObjects[i].GetComponent<Image>().enabled = true;
				Event2GameObjects[i].GetComponent<EventIcon>().Event = Events2[i-Events.Count];
				Event2GameObjects[i].GetComponent<EventIcon>().Refresh();
				// Events2 entries are moved to the front, so they show before the empty benchmark
				// slots.
				Event2GameObjects[i].transform.SetAsFirstSibling();
			}
			
		}
	}

	public void Mini_DeleteEvents()
	{
		// Disable all, so IKONs don't move when new event is clicked
		for (int i = 0; i < EventGameObjects.Count; i++)
		{
			EventGameObjects[i].SetActive(false);
		}

		for (int i = 0; i < Event2GameObjects.Count; i++)
		{
			Event2GameObjects[i].SetActive(false);
		}

		// Clear all Events to be executed that day
		Events.RemoveRange(0, Events.Count);
		Events2.RemoveRange(0, Events2.Count);
	}


	public void Max_NextMonth()
	{
		// Changes the starting day (Mon, Tue, Wed...) for later use
		max_monthStartsWith = nextMonthStartsWith(max_month, max_monthStartsWith);

		max_month++;

		if (max_month > 12)
		{
			max_month = 1;
			max_year++;
		}

		Max_DateText.text = max_year + "-" + max_month + "-" + max_day;


		// Change UI
		Max_ResetCalendar();
		Max_SpawnCalendarDays(max_year, max_month, max_day);

		// Disable/Enable Buttons if restricted
		Max_RefreshMonthButtonRestrictions();
	}

	public void Max_PreviousMonth()
	{
		// Decrement month
		max_month--;

		if (max_month < 1)
		{
			max_month = 12;
			max_year--;
		}
		// Changes the starting day (Mon, Tue, Wed...) for later use
		max_monthStartsWith = previousMonthStartsWith(max_month, max_monthStartsWith);

		Max_DateText.text = max_year + "-" + max_month + "-" + max_day;

		// Change UI
		Max_ResetCalendar();
		Max_SpawnCalendarDays(max_year, max_month, max_day);

		// Disable/Enable Buttons if restricted
		Max_RefreshMonthButtonRestrictions();
	}

	public void Max_OpenCalendar()
	{
		// We reset monthStartsWith (which is need ONLY for showing days in their correct position) to refresh
		max_monthStartsWith = monthStartsWith;

		max_year = AllItems.instance.otherData.year;
		max_month = AllItems.instance.otherData.month;
		max_day = AllItems.instance.otherData.day;

		Max_DateText.text = max_year + "-" + max_month + "-" + max_day;

		// Only ONE Instantiate of the Calendar!
		if (Max_CalendarContent.childCount == 0)
		{
			Max_SpawnCalendarDays(current_year, current_month, current_day);
		}
		Max_CalendarReColor();

		// Changes "mini" to "max"
		Max_RefreshMonthButtonRestrictions();
		Max_Calendar.GetComponent<xyScaleAnim>().GoForward();
	}

	public void Max_ResetCalendar()
	{
		for (int i = Max_CalendarContent.childCount - 1; i >= 0; i--)
		{
			Destroy(Max_CalendarContent.transform.GetChild(i).gameObject);
		}
		Max_CalendarDays.Clear();
	}

	public void Max_SpawnCalendarDays(int year, int month, int day)
	{
		// Instantiation of "x" inactive days, keep in mind the first week of "previous month" is just partialy depicted
		for (int i = monthDayTemplate[month-1] - max_monthStartsWith + 1; i < monthDayTemplate[month-1]; i++)
		{
			GameObject temp = Instantiate(CalendarDayPrefab, Max_CalendarContent);
				temp.GetComponent<AsignArray>().Asigned[0].GetComponent<Text>().text = (i + 1).ToString();
				temp.GetComponent<Image>().color = Max_CalendarDayColors[4];
				temp.GetComponent<Button>().interactable = false;
		}

		// Instantiation of of all days this month
		int daysInMonth = monthDayTemplate[month];
		for (int i = 0; i < daysInMonth; i++)
		{
			Max_CalendarDays.Add(Instantiate(CalendarDayPrefab, Max_CalendarContent));
				Max_CalendarDays[i].GetComponent<AsignArray>().Asigned[0].GetComponent<Text>().text = (i + 1).ToString();
		}

		for (int i = 0; i < daysInMonth; i++)
		{
			// The loop variable is copied so each button's lambda keeps its own day number rather
			// than the final value of i.
			int copy = i;
			Max_CalendarDays[i].GetComponent<Button>().onClick.AddListener(()=>{
				Max_DaySelected(copy+1);
			});
		}

		Max_CalendarReColor();
	}

	// Days & months changed call this
	public void Max_CalendarReColor()
	{
		for (int i = 0; i < Max_CalendarDays.Count; i++)
		{
			// If day is passed
			if (max_month == current_month && max_day > i+1)
			{
				Max_CalendarDays[i].GetComponent<Image>().color = Max_CalendarDayColors[1];
			}
			// chosen day
			else if (max_day == i+1 && max_month == current_month)
			{
				Max_CalendarDays[i].GetComponent<Image>().color = Max_CalendarDayColors[2];
			}
			// With events (will be overwritten by colors above, since event days are usually afterwards
			else if (AllItems.instance.Calendar[max_month][i+1].Count > 0)
			{
				Max_CalendarDays[i].GetComponent<Image>().color = Max_CalendarDayColors[5];
			}
			
			// Regular days
			else
			{
				Max_CalendarDays[i].GetComponent<Image>().color = Max_CalendarDayColors[0];
			}
		}
	}

	public void Max_DaySelected(int day)
	{
		Max_selectedDay = day;
		Max_selectedMonth = max_month;
		Max_CalendarReColor();
		// The selected day is painted after the recolour, so its highlight wins over every other
		// colour.
		Max_CalendarDays[day-1].GetComponent<Image>().color = Max_CalendarDayColors[3];
		Max_SpawnEvents(0, Max_selectedMonth, Max_selectedDay);
	}



	// Year doesn't actually matter here so O has been passed as a parameter for it
	public void Max_SpawnEvents(int year, int month, int day)
	{
		Max_ChosenIndicator.SetActive(false);
		Max_AllEventInfo.SetActive(false);
		for (int i = 0; i < Max_Events.Count; i++)
		{
			Max_Events[i].SetActive(false);
		}
		// Going through all events on that day
		for (int i = 0; i < AllItems.instance.Calendar[month][day].Count; i++)
		{
			if (AllItems.instance.Calendar[month][day][i] != null)
			{
				// Event buttons are pooled and only created when a day has more events than any
				// day shown before.
				if (i > Max_Events.Count-1)
				{
					Max_Events.Add(Instantiate(EventPrefab, Max_EventContent));
				}
				Max_Events[i].GetComponent<EventIcon>().Event = Instantiate(AllItems.instance.Calendar[month][day][i]);
				Max_Events[i].GetComponent<EventIcon>().Refresh();
				// i is copied so the listener refers to this button and not the last loop value.
				int copy = i;
				Max_Events[copy].GetComponent<Button>().onClick.RemoveAllListeners();
				Max_Events[copy].GetComponent<Button>().onClick.AddListener(()=>{
					Max_PressedOnEvent(Max_Events[copy]);
				});

				Max_Events[i].SetActive(true);
			}
		}

	}

	// On Event Click
	public void Max_PressedOnEvent(GameObject Event)
	{
		Max_ChosenIndicator.SetActive(true);
		Max_ChosenIndicator.GetComponent<RectTransform>().anchoredPosition = new Vector2(Event.GetComponent<RectTransform>().anchoredPosition.x, Max_ChosenIndicator.GetComponent<RectTransform>().anchoredPosition.y);

		Max_AllEventInfo.SetActive(false);
		// A positive index is treated as a benchmark, and the event is cast to BenchmarkInfo for
		// the detail panel.
		if (Event.GetComponent<EventIcon>().Event.index > 0) // If it's not above 1 yet (item shortage), no need for more info
		{
			Max_AllEventInfo.SetActive(true);
			BenchmarkInfo ev = Event.GetComponent<EventIcon>().Event as BenchmarkInfo;

			Max_EventTitle.text = ev.name;
			Max_Info_General[0].transform.GetChild(0).GetComponent<Text>().text = ev.highscore.ToString();
			// Places 1 to 3 have their own score sprite, and any higher place falls back to sprite
			// 0.
			if (ev.highscorePlace < 4)
			{
				Max_Info_General[0].GetComponent<Image>().sprite = BenchChooseUI.Images_Score[ev.highscorePlace];
			}
			else
			{
				Max_Info_General[0].GetComponent<Image>().sprite = BenchChooseUI.Images_Score[0];
			}

			Max_Info_General[1].transform.GetChild(0).GetComponent<Text>().text = ev.typeName;
			Max_Info_General[1].GetComponent<Image>().sprite = BenchChooseUI.Images_Type[(int)ev.programType];

			Max_Info_General[2].transform.GetChild(1).GetComponent<Text>().text = ev.difficulty.ToString();
			// Difficulty is shown on a green-to-red scale over 0 to 10. Difficulty 5 gives the
			// halfway colour.
			Max_Info_General[2].transform.GetChild(0).GetComponent<Image>().color = Color.Lerp(BenchChooseUI.Green, BenchChooseUI.Red, ev.difficulty / 10f);
			
			// The number shown is one less than the opponent list count.
			Max_Info_General[3].transform.GetChild(0).GetComponent<Text>().text = (ev.Opponents.Count - 1).ToString();

			if (ev.participationCost > 0)
			{
				Max_Info_General[4].transform.GetChild(0).GetComponent<Text>().text = ev.participationCost.ToString();
			}
			else
			{
				Max_Info_General[4].transform.GetChild(1).GetComponent<Text>().text = "free";
			}

			if (ev.budgetLimit > 0)
			{
				Max_Info_General[5].SetActive(true);
				Max_Info_General[5].transform.GetChild(0).GetComponent<Text>().text = ev.budgetLimit.ToString();
			}
			else
			{
				Max_Info_General[5].SetActive(false);
			}

			if (ev.tdpLimit > 0)
			{
				Max_Info_General[6].SetActive(true);
				Max_Info_General[6].transform.GetChild(1).GetComponent<Text>().text = ev.tdpLimit.ToString();
			}
			else
			{
				Max_Info_General[6].SetActive(false);
			}

			if (ev.sponsor == BenchmarkInfo.SPONSOR.NULL)
			{
				Max_Info_General[7].SetActive(false);
			}
			else
			{
				Max_Info_General[7].SetActive(true);
				Max_Info_General[7].transform.GetChild(0).GetComponent<Text>().text = ev.sponsor.ToString();
			}

			// Loops 3 times. One for each individual reward
			// Rewards 1
            int convertedPos = 0;
			ev.RefreshCashRewards();
			if (ev.cashRewards.Length > 0 && ev.cashRewards[convertedPos] > 0)
			{
				Max_Info_Rewards[0].SetActive(true);
				Max_Info_Rewards[0].transform.GetChild(0).GetComponent<Text>().text = ev.cashRewards[convertedPos] + " $";
			}
			else
			{
				Max_Info_Rewards[0].SetActive(false);
			}

			if (ev.btcRewards.Length > 0 && ev.btcRewards[convertedPos] > 0)
			{
				Max_Info_Rewards[1].SetActive(true);
				Max_Info_Rewards[1].transform.GetChild(0).GetComponent<Text>().text = ev.btcRewards[convertedPos] + " BTC";
			}
			else
			{
				Max_Info_Rewards[1].SetActive(false);
			}

			
			if (ev.itemRewards.Length > 0 && ev.itemRewards[convertedPos])
			{
				Max_Info_Rewards[2].SetActive(true);
				Max_Info_Rewards[2].transform.GetChild(0).GetComponent<Image>().sprite = ev.itemRewards[convertedPos].sprite;
			}
			else
			{
				Max_Info_Rewards[2].SetActive(false);
			}
			

			// Rewards 2
            convertedPos = 1;
			if (ev.cashRewards.Length > 0 && ev.cashRewards[convertedPos] > 0)
			{
				Max_Info_Rewards[3].SetActive(true);
				Max_Info_Rewards[3].transform.GetChild(0).GetComponent<Text>().text = ev.cashRewards[convertedPos] + " $";
			}
			else
			{
				Max_Info_Rewards[3].SetActive(false);
			}

			if (ev.btcRewards.Length > 0 && ev.btcRewards[convertedPos] > 0)
			{
				Max_Info_Rewards[4].SetActive(true);
				Max_Info_Rewards[4].transform.GetChild(0).GetComponent<Text>().text = ev.btcRewards[convertedPos] + " BTC";
			}
			else
			{
				Max_Info_Rewards[4].SetActive(false);
			}

			
			if (ev.itemRewards.Length > 0 && ev.itemRewards[convertedPos])
			{
				Max_Info_Rewards[5].SetActive(true);
				Max_Info_Rewards[5].transform.GetChild(0).GetComponent<Image>().sprite = ev.itemRewards[convertedPos].sprite;
			}
			else
			{
				Max_Info_Rewards[5].SetActive(false);
			}
			

			// Rewards 3
            convertedPos = 2;
			if (ev.cashRewards.Length > 0 && ev.cashRewards[convertedPos] > 0)
			{
				Max_Info_Rewards[6].SetActive(true);
				Max_Info_Rewards[6].transform.GetChild(0).GetComponent<Text>().text = ev.cashRewards[convertedPos] + " $";
			}
			else
			{
				Max_Info_Rewards[6].SetActive(false);
			}

			if (ev.btcRewards.Length > 0 && ev.btcRewards[convertedPos] > 0)
			{
				Max_Info_Rewards[7].SetActive(true);
				Max_Info_Rewards[7].transform.GetChild(0).GetComponent<Text>().text = ev.btcRewards[convertedPos] + " BTC";
			}
			else
			{
				Max_Info_Rewards[7].SetActive(false);
			}

			
			if (ev.itemRewards.Length > 0 && ev.itemRewards[convertedPos])
			{
				Max_Info_Rewards[8].SetActive(true);
				Max_Info_Rewards[8].transform.GetChild(0).GetComponent<Image>().sprite = ev.itemRewards[convertedPos].sprite;
			}
			else
			{
				Max_Info_Rewards[8].SetActive(false);
			}
			

		}
		else if (Event.GetComponent<EventIcon>().Event.type == EventInfo.EVENT_TYPE.E_ITEM_RELEASED) // Could be out because it's below 1 too
        {
			Max_EventTitle.text = Event.GetComponent<EventIcon>().Event.name;
		}
		else
		{
			Max_EventTitle.text = Event.GetComponent<EventIcon>().Event.name;
		}
	}

	// Prevents going back more than two months, if equal to current month, prev month inreactable
	public void Max_RefreshMonthButtonRestrictions()
	{
		if (current_year == max_year)
		{	// If on same month as we currently are we shouldn't see the previous months
			if (current_month == max_month)
			{
				Max_PreviousMonthButton.interactable = false;
			}
			else
			{
				Max_PreviousMonthButton.interactable = true;
			}

			// If at last month of the year we shouldn't see the next year ones
			if (max_month == 12 && current_month == 1)
			{
				Max_NextMonthButton.interactable = false;
			}
			else
			{
				Max_NextMonthButton.interactable = true;
			}
		}
		else if (current_year < max_year)
		{

			// In the next year, forward browsing stops at the month just before the current one,
			// because that slot is reused for it. January has no month 0, so it never stops there.
			if (current_month-1 == max_month) // -1 Becasue Jan possibility...
			{
				Max_NextMonthButton.interactable = false;
			}
			else
			{
				Max_NextMonthButton.interactable = true;
			}
		}
		
	}

	// Saving date (prepping everything in calendar)
	public void SaveDate()
	{
		AllItems.instance.otherData.day = current_day;
		AllItems.instance.otherData.month = current_month;
		AllItems.instance.otherData.year = current_year;
		AllItems.instance.SaveOtherData();
	}
}
