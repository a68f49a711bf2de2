/*
 * Load remembers the callback and asks the main server for the news key. On success the reply
 * replaces datas, isLoaded turns true and the callback runs. A failure is only logged, leaving
 * datas, isLoaded and the callback as they were. Textures are cached separately by name through
 * AddTexture and GetTexture.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The news list from the main server, a JSON array of NewsData, and the images downloaded for it.
/// </summary>
public class NewsDatas
{
	public static bool isLoaded = false;
	public static List<NewsData> datas = new List<NewsData>();

	private static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
	private static Action loadEndDelegate;

	public static void Load(Action loadEnd)
	{
		loadEndDelegate = loadEnd;
		WebTextRequest.Request(WebURLUtil.MAIN_SERVER + "q?k=lvldbmsg&para=news", RequestEnd, RequestFailed);
	}

	private static void RequestEnd(WebTextRequest request)
	{
		datas = JsonMapper.ToObject<List<NewsData>>(request.text);
		isLoaded = true;
		if (loadEndDelegate != null)
		{
			loadEndDelegate();
		}
	}

	private static void RequestFailed(WebTextRequest request)
	{
		Debug.Log("News not loaded : " + request.error);
	}

	public static Texture GetTexture(string name)
	{
		Texture texture;
		// A missing name leaves texture null.
		textures.TryGetValue(name, out texture);
		return texture;
	}

	public static void AddTexture(string name, Texture texture)
	{
		textures[name] = texture;
	}
}
