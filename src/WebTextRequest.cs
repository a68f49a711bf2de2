/*
 * Sends a GET to a URL on a new GameObject and reports through endAction or failedAction with this
 * component, then destroys the object one second later. The limit defaults to 4 seconds, and only
 * the four-argument Request changes it. That overload returns nothing, while the three-argument
 * one returns the GameObject. A reply counts as success only if the transfer finished without
 * error and the body passes the prefix checks.
 */
using UnityEngine;
using System.Collections;
using System;

public class WebTextRequest : MonoBehaviour
{
		const float destroyDelay = 1;
		float timeout = 4f;
		float requestTime;
	
		public string url = string.Empty;
		public Action<WebTextRequest> endAction;
		public Action<WebTextRequest> failedAction;
	
		public string text = string.Empty;
		public string error = string.Empty;
	
		public static void Request (string url, Action<WebTextRequest> endAction, Action<WebTextRequest> failedAction, float timeout)
		{
				GameObject go = new GameObject ("WebTextRequest:" + url);
				WebTextRequest request = go.AddComponent<WebTextRequest> ();
				request.url = url;
				request.endAction = endAction;		
				request.failedAction = failedAction;		
				request.timeout = timeout;	
		}
	
		public static GameObject Request (string url, Action<WebTextRequest> endAction, Action<WebTextRequest> failedAction)
		{
				GameObject go = new GameObject ("WebTextRequest:" + url);
				WebTextRequest request = go.AddComponent<WebTextRequest> ();
				request.url = url;
				request.endAction = endAction;		
				request.failedAction = failedAction;		
				return go;	
		}

		void Start ()
		{
				requestTime = Time.realtimeSinceStartup;
				StartCoroutine (RequestRoutine ());
		}
	
		IEnumerator RequestRoutine ()
		{		
				WWW www = new WWW (url);
		
				bool isForceStop = false;
		
				while (!isForceStop && !www.isDone) {
						// The limit counts from Start and is checked once per frame, so a timeout
						// is noticed on the first frame past it.
						if (Time.realtimeSinceStartup - requestTime > timeout) {
								isForceStop = true;
						}
						yield return null;
				}
		
				if (isForceStop) {
						error = "Request Time Out";
						if (failedAction != null)
								failedAction (this);
				} else if (www.error != null) {
						error = www.error;
						if (failedAction != null)
								failedAction (this);
				} else {
						text = www.text;		
				
						// Example: a body of null fails with error No Data, and a body beginning
						// with error fails with the whole text as the error. Both checks are
						// case-sensitive prefix tests, so a body like nullable also fails.
						if (text.StartsWith ("null")) {
								error = "No Data";
								if (failedAction != null)
										failedAction (this);
						} else if (text.StartsWith ("error")) {
								error = text;
								if (failedAction != null)
										failedAction (this);
						} else {
								if (endAction != null)
										endAction (this);
						}
				}
				www.Dispose ();
		
				// Waiting one frame, then a one-second delay, lets callbacks finish before the
				// object goes away.
				yield return null;
		
				Destroy (gameObject, destroyDelay);
		}
}
