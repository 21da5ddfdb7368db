/*
 * Keeps game statistics as counters keyed by event ID strings. A static constructor fills a lookup
 * from German statistic labels to the seventeen ID constants, and a list of those labels in a
 * fixed order. addScoreEvent decides whether an event counts occurrences or sums points.
 * incrementEvent then adds to a PlayerPrefs counter and, on Android with a signed-in user, also
 * increments and fetches the matching Google Play Games event. Nothing is recorded while Game
 * reports multiplayer; getEventCounter and clearEventCounter read and remove the local counters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class GameEventsManager
	{
		/// <summary>
		/// These values are the event IDs passed to Google Play Games, and they also form the
		/// suffix of the local PlayerPrefs key.
		/// </summary>
		public const string TOTAL_NUMBER_OF_GAMES 				        = "<EVENT_ID_TOTAL_NUMBER_OF_GAMES>";
		public const string TOTAL_NUMBER_OF_DICE_ROLLS 			        = "<EVENT_ID_TOTAL_NUMBER_OF_DICE_ROLLS>";
		public const string TOTAL_NUMBER_OF_POINTS_SCORED 		        = "<EVENT_ID_TOTAL_NUMBER_OF_POINTS_SCORED>";
		public const string POINTS_WITH_ONES 					        = "<EVENT_ID_POINTS_WITH_ONES>";
		public const string POINTS_WITH_TWOS 					        = "<EVENT_ID_POINTS_WITH_TWOS>";
		public const string POINTS_WITH_THREES 					        = "<EVENT_ID_POINTS_WITH_THREES>";
		public const string POINTS_WITH_FOURS 					        = "<EVENT_ID_POINTS_WITH_FOURS>";
		public const string POINTS_WITH_FIVES 					        = "<EVENT_ID_POINTS_WITH_FIVES>";
		public const string POINTS_WITH_SIXES 					        = "<EVENT_ID_POINTS_WITH_SIXES>";
		public const string TOTAL_NUMBER_OF_BONUS 				        = "<EVENT_ID_TOTAL_NUMBER_OF_BONUS>";
		public const string POINTS_WITH_THREE_OF_A_KIND			        = "<EVENT_ID_POINTS_WITH_THREE_OF_A_KIND>";
		public const string POINTS_WITH_FOUR_OF_A_KIND			        = "<EVENT_ID_POINTS_WITH_FOUR_OF_A_KIND>";
		public const string TOTAL_NUMBER_OF_FULL_HOUSES			        = "<EVENT_ID_TOTAL_NUMBER_OF_FULL_HOUSES>";
		public const string TOTAL_NUMBER_OF_SMALL_STRAIGHTS		        = "<EVENT_ID_TOTAL_NUMBER_OF_SMALL_STRAIGHTS>";
		public const string TOTAL_NUMBER_OF_LARGE_STRAIGHTS		        = "<EVENT_ID_TOTAL_NUMBER_OF_LARGE_STRAIGHTS>";
		public const string TOTAL_NUMBER_OF_YATZY				        = "<EVENT_ID_TOTAL_NUMBER_OF_YATZY>";
		public const string POINTS_WITH_CHANCE					        = "<EVENT_ID_POINTS_WITH_CHANCE>";

		/// <summary>
		/// Keys are the German statistic labels and values are the event ID constants. Add throws
		/// on a repeated key, which would make the static constructor fail.
		/// </summary>
		public static Dictionary<string, string> eventIdsToName 		= new Dictionary<string, string>();
		/// <summary>
		/// Holds the same seventeen labels as the dictionary's keys, but with "Punkte gesamt" moved
		/// to the end.
		/// </summary>
		public static List<string> idNames                              = new List<string>();

		private GameEventsManager()
		{
		}

		static GameEventsManager()
		{
			eventIdsToName.Add("Punkte Einser",                         POINTS_WITH_ONES);
			eventIdsToName.Add("Punkte Zweier",                         POINTS_WITH_TWOS);
			eventIdsToName.Add("Punkte Dreier",                         POINTS_WITH_THREES);
			eventIdsToName.Add("Punkte Vierer",                         POINTS_WITH_FOURS);
			eventIdsToName.Add("Punkte Fünfer",                         POINTS_WITH_FIVES);
			eventIdsToName.Add("Punkte Sechser",                        POINTS_WITH_SIXES);
			eventIdsToName.Add("Anzahl Bonus",                          TOTAL_NUMBER_OF_BONUS);
			eventIdsToName.Add("Spiele gesamt",                         TOTAL_NUMBER_OF_GAMES);
			eventIdsToName.Add("Würfelversuche gesamt",                 TOTAL_NUMBER_OF_DICE_ROLLS);
			eventIdsToName.Add("Punkte gesamt",                         TOTAL_NUMBER_OF_POINTS_SCORED);
			eventIdsToName.Add("Punkte Dreierpasch",                    POINTS_WITH_THREE_OF_A_KIND);
			eventIdsToName.Add("Punkte Viererpasch",                    POINTS_WITH_FOUR_OF_A_KIND);
			eventIdsToName.Add("Anzahl Full House",                     TOTAL_NUMBER_OF_FULL_HOUSES);
			eventIdsToName.Add("Anzahl kleine Straße",                  TOTAL_NUMBER_OF_SMALL_STRAIGHTS);
			eventIdsToName.Add("Anzahl große Straße",                   TOTAL_NUMBER_OF_LARGE_STRAIGHTS);
			eventIdsToName.Add("Anzahl Yatzys",                         TOTAL_NUMBER_OF_YATZY);
			eventIdsToName.Add("Punkte Chance",                         POINTS_WITH_CHANCE);

            idNames.Add("Punkte Einser");
            idNames.Add("Punkte Zweier");
            idNames.Add("Punkte Dreier");
            idNames.Add("Punkte Vierer");
            idNames.Add("Punkte Fünfer");
            idNames.Add("Punkte Sechser");
            idNames.Add("Anzahl Bonus");
            idNames.Add("Spiele gesamt");
            idNames.Add("Würfelversuche gesamt");
            idNames.Add("Punkte Dreierpasch");
            idNames.Add("Punkte Viererpasch");
            idNames.Add("Anzahl Full House");
            idNames.Add("Anzahl kleine Straße");
            idNames.Add("Anzahl große Straße");
            idNames.Add("Anzahl Yatzys");
            idNames.Add("Punkte Chance");
            idNames.Add("Punkte gesamt");
        }

        /// <summary>
        /// Reverse lookup that scans the values: POINTS_WITH_SIXES gives "Punkte Sechser". An ID
        /// not among the values, null included, gives "unknown".
        /// </summary>
        public static string findNameForEventID(string id)
        {
            foreach(KeyValuePair<string, string> pair in eventIdsToName) {
                if(pair.Value == id) {
                    return pair.Key;
                }
            }
            return "unknown";
        }

		/// <summary>
		/// Counting events add one whatever the score, and the others add the score. For example, a
		/// full house adds 1 to TOTAL_NUMBER_OF_FULL_HOUSES, while 9 points on threes adds 9 to
		/// POINTS_WITH_THREES.
		/// </summary>
		public static void addScoreEvent(string eventID, int score)
		{
		    if (isAmountEvent(eventID)) {
		        incrementEventByOne(eventID);
		    } else
		    {
                incrementEvent(eventID, score);
            }
		}

        /// <summary>
        /// Seven IDs count occurrences; the other ten accumulate points.
        /// </summary>
        public static bool isAmountEvent(string eventID) {
            return eventID == TOTAL_NUMBER_OF_YATZY ||
		    eventID == TOTAL_NUMBER_OF_LARGE_STRAIGHTS ||
		    eventID == TOTAL_NUMBER_OF_SMALL_STRAIGHTS ||
		    eventID == TOTAL_NUMBER_OF_FULL_HOUSES ||
		    eventID == TOTAL_NUMBER_OF_BONUS ||
		    eventID == TOTAL_NUMBER_OF_DICE_ROLLS ||
		    eventID == TOTAL_NUMBER_OF_GAMES;
        }

		public static void incrementEventByOne(string eventID)
		{
			incrementEvent(eventID, 1);
		}

		public static void incrementEvent(string eventID, int inc)
		{
		    // Returns before any change in multiplayer, so neither the online event nor the local
		    // counter moves.
		    if (Game.isMultiPlayer())
		    {
		        return;
		    }
			// Google Play Games is used only on Android with an authenticated social user. Other
			// platforms update just the local counter.
			if (Application.platform == RuntimePlatform.Android &&
			    UnityEngine.Social.localUser.authenticated) {
			    // The callback only logs the event's current count when an event comes back.
			    Action<GooglePlayGames.BasicApi.ResponseStatus, GooglePlayGames.BasicApi.Events.IEvent> callback 
                    = (resp, retrevent) => 
                {
                    if (retrevent != null) {
                        Debug.Log("event: " + retrevent.CurrentCount);
                    }
                };
                // The (uint) cast turns a negative inc into a large unsigned value in unchecked
                // code, so inc is expected to be zero or more.
                GooglePlayGames.PlayGamesPlatform.Instance.Events.IncrementEvent(eventID, (uint) inc);
                GooglePlayGames.PlayGamesPlatform.Instance.Events.FetchEvent(GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork, eventID, callback);                
            }
			// Runs on every platform. PlayerPrefs.GetInt gives 0 for a missing key, so a first
			// increment of 5 stores 5, and Save writes it out at once.
			string localKey = convertToLocalKey(eventID);
			PlayerPrefs.SetInt(localKey, PlayerPrefs.GetInt(localKey) + inc);
			PlayerPrefs.Save();
		}

		public static int getEventCounter(string eventID)
		{		    
			// 0 if the event was never incremented or has been cleared.
			return PlayerPrefs.GetInt(convertToLocalKey(eventID));
		}

		public static void clearEventCounter(string eventID)
		{
			// Deleting the key makes later reads return 0 again.
			PlayerPrefs.DeleteKey(convertToLocalKey(eventID));
			PlayerPrefs.Save();
		}

		private static string convertToLocalKey(string eventID)
		{
			return "event_" + eventID;
		}
	}		
}
