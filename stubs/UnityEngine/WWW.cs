// Stand-in for the Unity engine's WWW: real HTTP GET and POST with HttpClient (which follows the
// HTTP_PROXY setting), and file:// read from disk; Dispose stops a download. Not Unity.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient client = new HttpClient();

		Task task;
		CancellationTokenSource cancel = new CancellationTokenSource();
		long received;
		long length = -1;
		byte[] _bytes;

		public string url { get; private set; }
		public string error { get; private set; }

		public WWW(string url) : this(url, null)
		{
		}

		/// <summary>
		/// Posts the bytes when there are any, else gets.
		/// </summary>
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			task = Task.Run(() => Fetch(postData));
		}

		public bool isDone { get { return task.IsCompleted; } }

		public float progress { get { return isDone ? 1 : length > 0 ? (float)received / length : 0; } }

		public byte[] bytes { get { return _bytes ?? new byte[0]; } }

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture { get { return Texture2D.FromBytes(Path.GetFileName(new Uri(url).AbsolutePath), bytes); } }

		/// <summary>
		/// Null when nothing came.
		/// </summary>
		public AssetBundle assetBundle
		{
			// Builds the bundle from the URL's file name alone and ignores the downloaded bytes.
			// Unity loads the bundle from the downloaded data.
			get { return error == null && bytes.Length > 0 ? new AssetBundle(Path.GetFileName(new Uri(url).AbsolutePath)) : null; }
		}

		public void Dispose()
		{
			cancel.Cancel();
		}

		async Task Fetch(byte[] postData)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					_bytes = File.ReadAllBytes(url.Substring(7));
					return;
				}
				HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
				{
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
						return;
					}
					length = response.Content.Headers.ContentLength ?? -1;
					MemoryStream data = new MemoryStream();
					Stream stream = await response.Content.ReadAsStreamAsync();
					byte[] buffer = new byte[8192];
					int n;
					while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, cancel.Token)) > 0)
					{
						data.Write(buffer, 0, n);
						received += n;
					}
					_bytes = data.ToArray();
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
