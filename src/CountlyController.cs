/*
 * Posts analytics events through Countly.Instance. Each recordEvent overload builds a CountlyEvent
 * with a count of 1, plus a sum, a segmentation or both. All overloads return without posting when
 * the user is a tester or no Countly instance exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class CountlyController
{
	public static void recordEvent(string eventName)
	{
		// Every overload checks for testers first, so tester actions never reach analytics.
		if (Profile.isUserTester)
		{
			return;
		}

		if (Countly.Instance == null)
			return;
		
		CountlyEvent evt = new CountlyEvent();
		evt.Key = eventName;
		evt.Count = 1;
		
		Countly.Instance.PostEvent(evt);
	}
	
	public static void recordEvent(string eventName,double sum)
	{
		if (Profile.isUserTester)
		{
			return;
		}

		if (Countly.Instance == null)
			return;
		CountlyEvent evt = new CountlyEvent();
		evt.Key = eventName;
		evt.Count = 1;
		// Assigning Sum also sets UsingSum, so only the overloads that take a sum mark the event
		// as carrying one.
		evt.Sum = sum;
		
		Countly.Instance.PostEvent(evt);
	}

	public static void recordEvent(string eventName, Dictionary<string,string> seg)
	{
		if (Profile.isUserTester)
		{
			return;
		}

		if (Countly.Instance == null)
			return;
		CountlyEvent evt = new CountlyEvent();
		evt.Key = eventName;
		evt.Count = 1;
		// The setter flags UsingSegmentation even when seg is null.
		evt.Segmentation = seg;		
		
		Countly.Instance.PostEvent(evt);
	}
	

	public static void recordEvent(string eventName,Dictionary<string,string> seg,double sum)
	{
		if (Profile.isUserTester)
		{
			return;
		}

		if (Countly.Instance == null)
			return;
		CountlyEvent evt = new CountlyEvent();
		evt.Key = eventName;
		evt.Count = 1;
		evt.Segmentation = seg;
		evt.Sum = sum;
		
		Countly.Instance.PostEvent(evt);
	}	
}
