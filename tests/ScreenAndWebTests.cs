using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

public class ScreenAndWebTests
{
	static void Near(float expected, float actual)
	{
		// Allows 0.01 either way, since the expected values are rounded.
		Assert.Equal(expected, actual, 0.01f);
	}

	static void Lines(string log, params string[] lines)
	{
		foreach (string line in lines)
		{
			// Requiring the newline means each expected text must end a line, so a shorter text
			// can't match the start of a longer line.
			Assert.Contains(line + "\n", log);
		}
	}

	static Vector3 Scale(string name)
	{
		return TestGame.Obj(name).transform.localScale;
	}

	[Fact]
	public void ScreenFittingFollowsScreenSize()
	{
		try
		{
			TestGame.Run("screen 1920 1080");
			// A tenth of a second of frames lets the components react to the new size before they
			// are read.
			TestGame.Frames(0.1f);
			Vector3 p = TestGame.Obj("OffsetByPercent").transform.localPosition;
			Near(284.44f, p.x);
			Near(64, p.y);
			Near(59.26f, Scale("ScaleByScreenHeight").x);
			Near(11.38f, Scale("ScaleByUIFullX").y);
			Near(6.4f, Scale("ScaleByUIFullY").x);
			Near(1.69f, Scale("ScaledByWidth").x);
			Assert.Equal(new Vector3(124, 24, 1), Scale("ResizeToUILabel"));
			TestGame.Run("screen 2340 1080");
			TestGame.Frames(0.1f);
			Near(1.219f, Scale("ScaleByUIRatio").y);
			TestGame.Run("screen 1024 768");
			TestGame.Frames(0.1f);
			Near(2.25f, TestGame.Get<Camera>("ScaleCamSizeByUIRatio").orthographicSize);
			Near(44.05f, TestGame.Get<Camera>("ScaleFovByUIRatio").fieldOfView);
			// The scene's ScaledByRaito keeps its scale after the resize, while one added now at
			// 1024 by 768 gets its z scale from the current screen.
			Assert.Equal(Vector3.one, Scale("ScaledByRaito"));
			GameObject go = new GameObject("SwRaito");
			Near(0.751f, go.AddComponent<ScaledByRaito>().transform.localScale.z);
			UnityEngine.Object.Destroy(go);
		}
		finally
		{
			// Returns to 1136 by 640 even when an assertion fails.
			TestGame.Run("screen 1136 640");
		}
	}

	[Fact]
	public void PlatformComponentsFollowPlatformInAwake()
	{
		Assert.Equal(new Vector3(0, -240, 0), TestGame.Obj("PlatformPosition").transform.localPosition);
		// The copies below run Awake while the platform is 3, so they take that platform's
		// position, scale and camera aspect, unlike the scene object checked above.
		Constants.Platform = 3;
		try
		{
			PlatformPosition pos = UnityEngine.Object.Instantiate(TestGame.Get<PlatformPosition>("PlatformPosition")) as PlatformPosition;
			PlatformScale scale = UnityEngine.Object.Instantiate(TestGame.Get<PlatformScale>("PlatformScale")) as PlatformScale;
			PlatformCameraRatio cam = UnityEngine.Object.Instantiate(TestGame.Get<PlatformCameraRatio>("PlatformCameraRatio")) as PlatformCameraRatio;
			Assert.Equal(new Vector3(0, -180, 0), pos.transform.localPosition);
			Assert.Equal(new Vector3(0.75f, 0.75f, 1), scale.transform.localScale);
			Near(1.333f, cam.camera.aspect);
			UnityEngine.Object.Destroy(pos.gameObject);
			UnityEngine.Object.Destroy(scale.gameObject);
			UnityEngine.Object.Destroy(cam.gameObject);
		}
		finally
		{
			Constants.Platform = 0;
		}
	}

	/// <summary>
	/// Calls the C library's mkfifo to make a named pipe.
	/// </summary>
	[DllImport("libc")]
	static extern int mkfifo(string path, int mode);

	static string Fetch(string key)
	{
		string result = null;
		// Each callback sets result with its own prefix, so the caller can tell success from
		// failure.
		WebTextRequest.Request(WebURLUtil.MAIN_SERVER + "q?k=lvldbmsg&para=" + key, r => result = "ok " + r.text, r => result = "failed " + r.error);
		TestGame.Until(() => result != null);
		return result;
	}

	[Fact]
	public void WebTextRequestReportsBodyOrFailure()
	{
		TestGame.Serve("swText", "hello");
		TestGame.Serve("swNull", "null");
		TestGame.Serve("swError", "error: bad key");
		Assert.Equal("ok hello", Fetch("swText"));
		// A body of "null", or one starting with "error:", is reported as a failure, the latter
		// with its whole text. A missing file gives the server's 404.
		Assert.Equal("failed No Data", Fetch("swNull"));
		Assert.Equal("failed error: bad key", Fetch("swError"));
		Assert.Equal("failed 404 Not Found", Fetch("swNone"));
	}

	[Fact]
	public void WebTextRequestTimesOutWhenServerNeverAnswers()
	{
		// A FIFO without writer holds the server stand-in's reply until the test opens it.
		string fifo = Path.Combine(TestGame.Data, "swSlow");
		Assert.Equal(0, mkfifo(fifo, 438));
		try
		{
			string result = null;
			float start = Time.realtimeSinceStartup;
			// The last argument sets a 0.3 second timeout, and the check below allows up to 2
			// seconds for frame timing.
			WebTextRequest.Request(WebURLUtil.MAIN_SERVER + "q?k=lvldbmsg&para=swSlow", r => result = "ok", r => result = r.error, 0.3f);
			TestGame.Until(() => result != null);
			Assert.Equal("Request Time Out", result);
			Assert.InRange(Time.realtimeSinceStartup - start, 0.3f, 2);
		}
		finally
		{
			// Opening the pipe for reading and writing gives the server's pending open a writer,
			// so the server isn't left waiting when the pipe is deleted.
			new FileStream(fifo, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite).Dispose();
			File.Delete(fifo);
		}
	}

	[Fact]
	public void WebTextRequestPostSendsBody()
	{
		TestGame.Serve("swPost", "null");
		string result = null;
		string log = TestGame.Capture(() =>
		{
			WebTextRequestPost.Request(WebURLUtil.MAIN_SERVER + "q?k=lvldbmsg&para=swPost", "uid=7&score=12", r => result = "ok " + r.text, r => result = "failed " + r.error);
			TestGame.Until(() => result != null);
		});
		// Unlike the GET request, a "null" body here counts as success.
		Assert.Equal("ok null", result);
		// The console log shows the method, the URL, the status and the body that was sent.
		Assert.Contains("POST " + WebURLUtil.MAIN_SERVER + "q?k=lvldbmsg&para=swPost 200 OK body: uid=7&score=12", log);
	}

	static Texture Img(string name)
	{
		Texture result = null;
		// Any error fails the test at once instead of leaving the wait to run out.
		WebImgRequest.Request(name, r => result = r.texture, r => Assert.Fail(r.error));
		TestGame.Until(() => result != null);
		return result;
	}

	static void ServePng(string name, int size)
	{
		// The size is cast to one byte and placed at two positions, and the tests read it back as
		// the image's width and height.
		byte[] b = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, (byte)size, 0, 0, 0, (byte)size };
		// Serve makes the img folder and a file, which the bytes then replace.
		TestGame.Serve("img/" + name, string.Empty);
		File.WriteAllBytes(Path.Combine(TestGame.Data, "img", name), b);
	}

	[Fact]
	public void WebImgRequestCachesLargeImagesOnDisk()
	{
		foreach (string name in new string[] { "swBig.png", "swSmall.png" })
		{
			// Removes cached copies first so the checks below see only what this run stored.
			File.Delete(WebURLUtil.CACHE_ROOT + name);
		}
		ServePng("swBig.png", 100);
		ServePng("swSmall.png", 99);
		Assert.Equal(100, Img("swBig.png").height);
		Assert.Equal(99, Img("swSmall.png").width);
		// The 100-pixel image is kept in the disk cache and the 99-pixel one isn't.
		Assert.True(WebURLUtil.Exist("swBig.png"));
		Assert.False(WebURLUtil.Exist("swSmall.png"));
		File.Delete(Path.Combine(TestGame.Data, "img", "swBig.png"));
		// With the served file gone, the image still loads from the disk cache.
		Assert.Equal(100, Img("swBig.png").width);
		File.Delete(WebURLUtil.CACHE_ROOT + "swBig.png");
	}

	[Fact]
	public void ResourceCachesLoadFilesUnderResources()
	{
		string res = Path.Combine(Application.dataPath, "Resources");
		TestGame.Serve(Path.Combine(res, "AnimationClip", "SwClip.anim"), string.Empty);
		TestGame.Serve(Path.Combine(res, "AnimatorController", "SwCtrl.controller"), string.Empty);
		// AnimationClipResources returns nothing until Load is called, while LocomotionResources
		// loads on its first Get. A missing name logs an error and returns null.
		string log = TestGame.Run("AnimationClipResources.Get SwClip", "AnimationClipResources.Load SwClip", "AnimationClipResources.Get SwClip", "AnimationClipResources.Load SwNone", "AnimationClipResources.Get SwNone", "LocomotionResources.Get SwCtrl", "LocomotionResources.Get SwNone");
		Lines(log, "AnimationClipResources.Get returns null", "AnimationClipResources.Get returns SwClip (AnimationClip)", "Error: Animation Cilp Not Exist : SwNone", "AnimationClipResources.Get returns null", "LocomotionResources.Get returns SwCtrl (RuntimeAnimatorController)", "Error: Animator Controller Not Exist : SwNone", "LocomotionResources.Get returns null");
	}

	[Fact]
	public void GunTransformResourcesKeepsEachKindApart()
	{
		string log = TestGame.Run("GunTransformResources.AddPosition SwGun 1,2,3", "GunTransformResources.GetPosition SwGun", "GunTransformResources.GetRotation SwGun", "GunTransformResources.GetScale SwGun");
		// A missing rotation or scale logs the name with the kind appended, then falls back to
		// zero rotation or unit scale.
		Lines(log, "GunTransformResources.GetPosition returns (1, 2, 3)", "Transform Not Exist : SwGunrotation", "GunTransformResources.GetRotation returns (0, 0, 0)", "Transform Not Exist : SwGunscale", "GunTransformResources.GetScale returns (1, 1, 1)");
		// Adding a position twice under one name throws.
		Assert.Throws<ArgumentException>(() => GunTransformResources.AddPosition("SwGun", Vector3.one));
	}

	[Fact]
	public void AssetBundleStorerCountsAddsAndReleases()
	{
		TestGame.Serve("bundles/SwBundle", "bundle");
		string add = "AssetBundleStorer.Add SwBundle " + WebURLUtil.ASSET_SERVER + "bundles/SwBundle";
		// Adding the same bundle twice means it takes two releases before it is removed.
		TestGame.Run(add, add);
		AssetBundle bundle = AssetBundleStorer.Get("SwBundle");
		Assert.Equal("SwBundle", bundle.name);
		TestGame.Run("AssetBundleStorer.Release SwBundle");
		Assert.Same(bundle, AssetBundleStorer.Get("SwBundle"));
		Assert.True(bundle != null);
		TestGame.Run("AssetBundleStorer.Release SwBundle");
		Assert.Null(AssetBundleStorer.Get("SwBundle"));
		// After the last release the bundle compares equal to null through Unity's overloaded
		// equality, so it was destroyed and not just dropped from the store.
		Assert.True(bundle == null);
	}

	[Fact]
	public void CacheFoldersAreMadeAndReportFiles()
	{
		string web = WebURLUtil.CACHE_ROOT.TrimEnd('/'), game = GameCache.CACHE_ROOT.TrimEnd('/');
		// Removes the game cache and moves the web cache aside so plain files can take their
		// paths.
		Directory.Delete(game, true);
		Directory.Move(web, web + "~");
		try
		{
			// First reached while storage can't be written, both stay usable.
			File.WriteAllText(game, string.Empty);
			File.WriteAllText(web, string.Empty);
			try
			{
				// A new collectible load context loads the assembly again, so GameCache and
				// WebURLUtil start fresh and first reach their folders while files block them.
				Assembly fresh = new AssemblyLoadContext(null, true).LoadFromAssemblyPath(typeof(GameCache).Assembly.Location);
				// Both checks return false there instead of throwing.
				Assert.False((bool)fresh.GetType("GameCache").GetMethod("Exists").Invoke(null, new object[] { "swFile" }));
				Assert.False((bool)fresh.GetType("WebURLUtil").GetMethod("Exist").Invoke(null, new object[] { "swFile" }));
			}
			finally
			{
				File.Delete(game);
				File.Delete(web);
				// Removes the blocking files and makes the folders again for the rest of the test.
				GameCache.EnsureFolder();
				WebURLUtil.EnsureFolder();
			}
			File.WriteAllText(GameCache.CACHE_RES_ROOT + "swRes", string.Empty);
			File.WriteAllText(GameCache.CACHE_ROOT + "swFile", string.Empty);
			File.WriteAllText(WebURLUtil.CACHE_ROOT + "swFile", string.Empty);
			// Each check sees only files in its own folder, so resource files, general game files
			// and web cache files don't mix.
			Assert.True(GameCache.ExistsRes("swRes") && GameCache.Exists("swFile") && WebURLUtil.Exist("swFile"));
			Assert.False(GameCache.ExistsRes("swFile") || GameCache.Exists("swRes") || WebURLUtil.Exist("swRes"));
		}
		finally
		{
			// Drops the test's web cache and puts the moved one back.
			Directory.Delete(web, true);
			Directory.Move(web + "~", web);
			File.Delete(GameCache.CACHE_ROOT + "swFile");
			File.Delete(GameCache.CACHE_RES_ROOT + "swRes");
		}
	}

	[Fact]
	public void LoadingRingHidesWhenFadeEnds()
	{
		GameObject ring = TestGame.Obj("MenuFirstpageCircle");
		TestGame.Run("MenuFirstpageCircle Show");
		Assert.True(ring.activeSelf);
		TestGame.Frames(1.1f);
		// After 1.1 seconds the fade-in has reached this alpha.
		Near(0.392f, ring.GetComponent<UISprite>().alpha);
		TestGame.Run("MenuFirstpageCircle Hide");
		// Hide fades first: the ring is still active at 0.8 seconds and gone by 1.1 seconds.
		TestGame.Frames(0.8f);
		Assert.True(ring.activeSelf);
		TestGame.Frames(0.3f);
		Assert.False(ring.activeSelf);
		// Shown again after a hide, it must stay up.
		TestGame.Run("MenuFirstpageCircle Show");
		TestGame.Frames(1.1f);
		bool shown = ring.activeSelf;
		// Hides the ring and zeroes its alpha for later tests before asserting, so a failure can't
		// leave it shown.
		TestGame.Run("MenuFirstpageCircle SetVisible false");
		ring.GetComponent<UISprite>().alpha = 0;
		Assert.True(shown);
	}

	[Fact]
	public void ChangeButtonShowsAndSetsText()
	{
		GameObject button = TestGame.Obj("MenuMissionChangeButton");
		// Hides the button first so the effect of Show can be seen.
		button.SetActive(false);
		TestGame.Run("MenuMissionChangeButton Show", "MenuMissionChangeButton SetText \"NEXT GUN\"");
		Assert.True(button.activeSelf);
		// Show fades the panel in from below full alpha. After 1.1 seconds it is at full alpha and
		// unit scale.
		Assert.True(button.GetComponent<UIPanel>().alpha < 1);
		TestGame.Frames(1.1f);
		Assert.Equal(1f, button.GetComponent<UIPanel>().alpha);
		Assert.Equal(Vector3.one, Scale("ChangeButtonScale"));
		// The quotes around the command's argument are removed and both words are kept.
		Assert.Equal("NEXT GUN", TestGame.Text("ChangeButtonLabel"));
	}
}
