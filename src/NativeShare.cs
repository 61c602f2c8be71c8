/*
 * Shares a screenshot with text through Android's send intent and opens two store pages.
 * ShareScreenshotWithText shows includeIcon, removes any old capture and requests a new one. A
 * coroutine then polls until the file exists, hides the icon and calls Share. Share reads the
 * stored high score and builds an ACTION_SEND intent with the image, a fixed subject and text. It
 * then starts a chooser from Unity's current activity.
 */
using System;
using System.Collections;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    /// <summary>
    /// Set from stored data each time Share runs.
    /// </summary>
    public static float score;
    public string ScreenshotName = "screenshot.png";
    public GameObject includeIcon;
    string subject2 = "MODI FOR INDIA";

    public void ShareScreenshotWithText( string text)
    {
        includeIcon.SetActive(true);
        // On mobile, a capture saved with a bare file name goes to persistentDataPath, so this is
        // where the file is expected.
        string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
        // Deleting the previous capture makes the polling loop wait for the new file instead of
        // finding the old one.
        if (System.IO.File.Exists(screenShotPath))
            System.IO.File.Delete(screenShotPath);

        Application.CaptureScreenshot(ScreenshotName);
    
        StartCoroutine(delayedShare(screenShotPath, text));
    }

    IEnumerator delayedShare(string screenShotPath, string text)
    {
        // The capture is written some time after the request, so the file is checked every 0.05
        // seconds and the loop continues until it exists.
        while (!System.IO.File.Exists(screenShotPath))
        {
            yield return new WaitForSeconds(0.05f);
        }
       
        // The icon stays visible until the file exists, so it appears in the captured image.
        includeIcon.SetActive(false);

        Share(text, screenShotPath, "", "");
    }

    public void Share(string shareText, string imagePath, string url, string subject = "")
    {
        score =CryptograpicEncryption.GetFloat("highRun");

        string actualScore = "I have played MODI FOR INDIA Game. it is really Awesome ,and done highscore: " + score + " , Will you beat my score? Game Link: https://play.google.com/store/apps/details?id=com.bralaza.modiforindia";
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));


        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        // EXTRA_TEXT is set again below with the score line added; intent extras are keyed, so the
        // later value replaces this one.
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        // The subject always comes from the subject2 field; the subject parameter is only used as
        // the chooser title.
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject2);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + " " + actualScore);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");


        // When called from delayedShare, the chooser title is the empty string passed as subject.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
        currentActivity.Call("startActivity", jChooser);
    }

    public void RateUs()
    {
        // Opens the store page in the system's handler for URLs.
        Application.OpenURL("https://itunes.apple.com/us/app/sky-dash-mission-unseen/id1274463482");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://itunes.apple.com/in/developer/bralaza-mobile-entertainment/id370558508");
    }
}
