/*
 * Android bridge: Init passes the plugin name to the base class, and the other methods forward
 * calls by name to the Java object that the base class holds.
 */
using UnityEngine;

/// <summary>
/// Common native plugin.
/// Android用
/// </summary>
public class CommonNativePlugin : NativePlugin
{
	public AndroidJavaObject AndroidPlugin { get { return _androidPlugin; } }

	public void Init ()
	{
		Init (null, "CommonNativePlugin");
	}

	public void ReportToFlurry (string key)
	{
		_androidPlugin.Call ("reportToFlurry", key);
	}

	public void ShowAppStoreInApp (int id)
	{
		_androidPlugin.Call ("showAppStoreInApp", id);
	}

	public void ShowReviewPopUp ()
	{
		_androidPlugin.Call ("showReviewPopUp");
	}
}
