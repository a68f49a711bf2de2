/*
 * Fetches an image by name on a new GameObject made by Request; Start records the time and runs
 * the coroutine. A file already in the WebURLUtil cache folder is read from disk. Otherwise the
 * image is downloaded from the asset server's img/ path with a 30-second limit. The outcome
 * reaches endAction or failedAction with this component, with texture or error set, and the object
 * is destroyed one second later.
 */
using UnityEngine;
using System.Collections;
using System;

public class WebImgRequest : MonoBehaviour
{
		const float destroyDelay = 1;
		const float timeout = 30f; 
		float requestTime;
	
		public string imgName = string.Empty;
		public Action<WebImgRequest> endAction;
		public Action<WebImgRequest> failedAction;	
		public Texture texture;
		public string error = string.Empty;
	
		public static void Request (string imgName, Action<WebImgRequest> endAction, Action<WebImgRequest> failedAction)
		{
					GameObject go = new GameObject ("WebImgRequest:"+imgName);
					WebImgRequest request = go.AddComponent<WebImgRequest> ();
					request.imgName = imgName;
					request.endAction = endAction;		
					request.failedAction = failedAction;			
		}
		
		void Start ()
		{
				requestTime = Time.realtimeSinceStartup;
				StartCoroutine (RequestRoutine ());
		}
	
		IEnumerator RequestRoutine ()
		{	
				string savePath = WebURLUtil.CACHE_ROOT + imgName;			
			
				// A cached file is used with no network request. If reading it fails, failedAction
				// is called and the server is not tried.
				bool onDisk = isOnDisk (savePath);
			
				if (onDisk) {
					WWW wwwDisk = new WWW ("file://" + savePath);
					yield return wwwDisk;
					if (wwwDisk.error != null) {
							error = wwwDisk.error;
							if (failedAction != null)
									failedAction (this);
					} else {
							texture = wwwDisk.texture;
							if (endAction != null)
									endAction (this);
					}
					wwwDisk.Dispose ();
				
					Destroy (gameObject, destroyDelay);
					yield break;
				}
			
				WWW www = new WWW (WebURLUtil.ASSET_SERVER + "img/" + imgName);
		
				bool isForceStop = false;

				while (!isForceStop && !www.isDone) {
						// Elapsed time is checked once per frame. Example: Start at 10.0 s and a
						// frame at 40.1 s sets the stop flag, which ends the loop on that frame.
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
						texture = www.texture;	
						if (endAction != null)
								endAction (this);				
					
						// Only images of at least 100 by 100 pixels are written to the cache,
						// after endAction has run; smaller ones are downloaded again on each
						// request.
						if (texture.width >= 100 && texture.height >= 100) {
								SaveTexture (www.bytes, savePath);
						}
				}
				www.Dispose ();
		
				yield return null;

				Destroy (gameObject, destroyDelay);
		}

		/// <summary>
		/// Any exception from the file check counts as not on disk, which sends the request to the
		/// network.
		/// </summary>
		bool isOnDisk (string path)
		{
				bool isOndisk = false;
				try {
						if (System.IO.File.Exists (path)) {
								isOndisk = true;
						}			
				} catch (Exception e) {
				}
				return isOndisk;
		}
	
		void SaveTexture (byte[] bytes, string path)
		{
				try {

						System.IO.File.WriteAllBytes (path, bytes);			
				} catch (Exception e) {
				}
		}
}
