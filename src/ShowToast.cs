/*
 * Shows a short Android toast with the given text, built inside a runnable that the current Unity
 * activity posts to its own UI thread.
 */
using UnityEngine;

/// <summary>
/// Shows an Android toast; toasts must be made on the UI thread.
/// </summary>
public class ShowToast : MonoBehaviour
{
	public void showToastOnUiThread(string toastString)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
		{
			AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
			AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
			AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastString);
			// The duration constant is read from the Toast class, and the text is passed as a
			// java.lang.String, which makeText takes as its CharSequence.
			AndroidJavaObject toast = toastClass.CallStatic<AndroidJavaObject>("makeText", context, javaString, toastClass.GetStatic<int>("LENGTH_SHORT"));
			toast.Call("show");
		}));
	}
}
