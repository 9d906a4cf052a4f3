// Stand-in for the GameAnalytics SDK (analytics service): nothing is sent; each event the wrapper
// receives is recorded with all its fields, readable in GA_Wrapper.Events, and logged.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAErrorSeverity
	{
		Undefined,
		Debug,
		Info,
		Warning,
		Error,
		Critical
	}

	public enum GAProgressionStatus
	{
		Undefined,
		Start,
		Complete,
		Fail
	}

	public enum GAResourceFlowType
	{
		Undefined,
		Source,
		Sink
	}

	public class GameAnalytics : MonoBehaviour
	{
		/// <summary>
		/// Sends a design event with no value.
		/// </summary>
		public static void NewDesignEvent(string eventName)
		{
			Wrapper.GA_Wrapper.AddDesignEvent(eventName);
		}
	}
}

namespace GameAnalyticsSDK.Wrapper
{
	public class GA_Wrapper
	{
		/// <summary>
		/// One event as the wrapper received it: the wrapper method and its arguments in order.
		/// </summary>
		public sealed class Event
		{
			public string Method;
			public object[] Fields;

			public override string ToString()
			{
				return Method + "(" + string.Join(", ", System.Array.ConvertAll(Fields, f => f == null ? "null" : f.ToString())) + ")";
			}
		}

		/// <summary>
		/// This stub never clears the list, so it holds every event since start-up. The real
		/// wrapper keeps no such list for the game to read; it passes events to the native SDK for
		/// sending.
		/// </summary>
		public static readonly List<Event> Events = new List<Event>();

		static void record(string method, params object[] fields)
		{
			Event e = new Event { Method = method, Fields = fields };
			Events.Add(e);
			Debug.Log("GameAnalytics: " + e);
		}

		public static void AddBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
		{
			record("AddBusinessEvent", currency, amount, itemType, itemId, cartType);
		}

		public static void AddBusinessEventWithReceipt(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string store, string signature)
		{
			record("AddBusinessEventWithReceipt", currency, amount, itemType, itemId, cartType, receipt, store, signature);
		}

		public static void AddDesignEvent(string eventID) { record("AddDesignEvent", eventID); }
		public static void AddDesignEvent(string eventID, float eventValue) { record("AddDesignEvent", eventID, eventValue); }
		public static void AddErrorEvent(GAErrorSeverity severity, string message) { record("AddErrorEvent", severity, message); }

		public static void AddProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
		{
			record("AddProgressionEvent", progressionStatus, progression01, progression02, progression03);
		}

		public static void AddProgressionEventWithScore(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
		{
			record("AddProgressionEventWithScore", progressionStatus, progression01, progression02, progression03, score);
		}

		public static void AddResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			record("AddResourceEvent", flowType, currency, amount, itemType, itemId);
		}
	}
}
