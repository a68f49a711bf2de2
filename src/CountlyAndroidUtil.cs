/*
 * Exposes device and platform details as static string properties, each returning a fixed literal.
 */
using UnityEngine;

public class CountlyAndroidUtil{

	private static AndroidJavaClass _build = null;
	private static AndroidJavaClass _util = null;

	private static AndroidJavaObject _currentActivity = null;
	/// <summary>
	/// These three accessors ignore the private fields above and return null in every case.
	/// </summary>
	private static AndroidJavaObject currentActivity{get{return null;}}
	private static AndroidJavaClass build {get{return null;}}
	private static AndroidJavaClass util{get{return null;}}

	public static string MODEL {get{return "MODEL";}}
	public static string BRAND {get{return "1";}}
	public static string MANUFACTURER{get{return "MANUFACTURER";}}
	public static string OS {get{return "getOS";}}
	public static string OSVersion {get{return "getOSVersion";}}
	public static string Device {get{return "1";}}
	public static string Carrier{get{return "getCarrier";}}
	public static string UUID {get{return "1";}}
}
