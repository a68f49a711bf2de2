/*
 * Sends a POST with postStr as the body on a new GameObject, then reports to endAction or
 * failedAction and destroys the object one second later. The limit defaults to 5 seconds, and only
 * the five-argument Request changes it. Both overloads return the component. Any body received
 * without a transfer error is passed to endAction unchecked.
 */
using UnityEngine;
using System.Collections;
using System;

public class WebTextRequestPost : MonoBehaviour
{
		const float destroyDelay = 1;
		float timeout = 5f;
		float requestTime;

		public string url = string.Empty;
		public string postStr;
		public Action<WebTextRequestPost> endAction;
		public Action<WebTextRequestPost> failedAction;

		public string text = string.Empty;
		public string error = string.Empty;
	
		public static WebTextRequestPost Request (string url, string postStr, Action<WebTextRequestPost> endAction, Action<WebTextRequestPost> failedAction, float timeout)
		{
				GameObject go = new GameObject ("WebTextRequestPost:" + url);
				WebTextRequestPost request = go.AddComponent<WebTextRequestPost> ();
				request.url = url;
				request.postStr = postStr;
				request.endAction = endAction;		
				request.failedAction = failedAction;		
				request.timeout = timeout;	
				return request;
		}
	
		/// <summary>
		/// Without a timeout argument the field keeps its 5-second default.
		/// </summary>
		public static WebTextRequestPost Request (string url, string postStr, Action<WebTextRequestPost> endAction, Action<WebTextRequestPost> failedAction)
		{
				GameObject go = new GameObject ("WebTextRequestPost:" + url);
				WebTextRequestPost request = go.AddComponent<WebTextRequestPost> ();
				request.url = url;
				request.postStr = postStr;
				request.endAction = endAction;		
				request.failedAction = failedAction;		
				return request;
		}

		void Start ()
		{
				requestTime = Time.realtimeSinceStartup;
				StartCoroutine (RequestRoutine ());
		}
	
		IEnumerator RequestRoutine ()
		{		
			
				// Encoding.Default is the platform's default encoding, so non-ASCII characters in
				// postStr can become different bytes on different platforms. GetBytes throws on a
				// null postStr.
				WWW www = new WWW (url, System.Text.Encoding.Default.GetBytes (postStr));
	
				bool isForceStop = false;
		
				while (!isForceStop && !www.isDone) {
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
						if (endAction != null)
								endAction (this);
				}
				www.Dispose ();
		
				yield return null;
		
				Destroy (gameObject, destroyDelay);
		}
}
