/*
 * Fetches the weekend promotion window and the server clock as JSON through WebTextRequest. It
 * stores the server time and the local real time at which it was read. isPromoted and
 * RemainSeconds estimate the present time by adding the real time elapsed since then, and compare
 * it with the stored window.
 */
using UnityEngine;
using LitJson;
using System;
using System.Globalization;
public class WeekendPromotionData
{
		static float loadTime;
		static long CURRENT_TIME;
		static string START_TIME = "01/01/1000 00:00:00";
		static string END_TIME = "01/03/1000 00:00:00";
		static Action loadEndDelegate;
		static Action loadFailedDelegate;

		/// <summary>
		/// Each call replaces the stored callbacks, so if two loads overlap, both replies report to
		/// the latest pair.
		/// </summary>
		public static void Load (Action loadEnd, Action loadFailled)
		{
				loadEndDelegate = loadEnd;
				loadFailedDelegate = loadFailled;
				WebTextRequest.Request (WebURLUtil.MAIN_SERVER + "q?k=lvldbmsg&para=weekend_discount", RequestEnd, RequestFailed);
		}
	
		private static void RequestEnd (WebTextRequest request)
		{
				// A reply that arrived but does not parse goes to the same failure callback as a
				// network failure.
				if (!MapJson (request.text)) {
						RequestFailed (request);
				} else if (loadEndDelegate != null) {
						loadEndDelegate ();
				}
		}
	
		private static void RequestFailed (WebTextRequest request)
		{
				if (loadFailedDelegate != null) {
						loadFailedDelegate ();
				}
		}
	
		/// <summary>
		/// False, with the previous clock and window kept whole, when the reply fails to parse.
		/// </summary>
		private static bool MapJson (string text)
		{
				try {
						JsonData json = JsonMapper.ToObject (text);
						string start = (string)json ["START_TIME"], end = (string)json ["END_TIME"];
						CURRENT_TIME = long.Parse ((string)json ["currTime"]);
						START_TIME = start;
						END_TIME = end;
						loadTime = Time.realtimeSinceStartup;
						return true;
				} catch (Exception e) {
				}
				return false;
		}

		public static bool isPromoted ()
		{
				try {
						// Example: server time 12:00:00 read at a real time of 50 s; at a real
						// time of 110 s, current is 12:01:00.
						DateTime current = CommonTools.FromJavaMillis (CURRENT_TIME).AddSeconds (Time.realtimeSinceStartup - loadTime);
						DateTime start = DateTime.Parse (START_TIME, CultureInfo.InvariantCulture);
						DateTime end = DateTime.Parse (END_TIME, CultureInfo.InvariantCulture);

						// Both bounds are exclusive, so the result is false at exactly START_TIME
						// or END_TIME. A date that fails to parse also gives false.
						if (current.CompareTo (start) > 0 && current.CompareTo (end) < 0) {
								return true;
						}

				} catch (Exception e) {
				}
				return false;			
		}
	
		public static int RemainSeconds ()
		{
				try {
						DateTime current = CommonTools.FromJavaMillis (CURRENT_TIME).AddSeconds (Time.realtimeSinceStartup - loadTime);
						DateTime end = DateTime.Parse (END_TIME, CultureInfo.InvariantCulture);
						// Example: end 18:00:00 and current 17:59:30 give 30. The result goes
						// negative once the end has passed, and a parse failure returns -1, which
						// cannot be told apart from one second past the end.
						TimeSpan timeSpan = end - current;
						return (int)timeSpan.TotalSeconds;
				} catch (Exception e) {
				}	
				return -1;	
		}
}
