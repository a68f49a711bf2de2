// Stand-in for the Countly analytics SDK: the Countly component prints each event it would send.
using System.Collections.Generic;
using UnityEngine;

public class Countly : MonoBehaviour
{
	public static Countly Instance;

	void Awake()
	{
		Instance = this;
	}

	public void PostEvent(CountlyEvent evt)
	{
		string line = "Countly: event " + evt.Key + " count " + evt.Count;
		if (evt.UsingSum)
		{
			line += " sum " + evt.Sum;
		}
		if (evt.UsingSegmentation)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> pair in evt.Segmentation)
			{
				pairs.Add(pair.Key + "=" + pair.Value);
			}
			line += " segmentation {" + string.Join(", ", pairs) + "}";
		}
		Debug.Log(line);
	}
}
