/*
 * Drives scene changes behind a loading bar. Each loader coroutine waits one second, starts an
 * asynchronous load of build index 1 with activation held back, and mirrors its progress onto
 * progBar. It lets the scene activate once loading reaches 0.9. On build index 0 this load starts
 * by itself from Start. The menu and pause variants also unload unused assets and empty the shared
 * object pool, and the pause variant uses the second pair of text objects. ClearLoad does the same
 * clean-up, then loads any given index synchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DragonBones;

public class LoadSceneManager : MonoBehaviour
{

    public AsyncOperation ao;
    public Image progBar;
    public GameObject loadingText,
                     startText,
                     loadingText2,
                     startText2;
    public GameObject skipButton;
    public UnityArmatureComponent dbAramatureData;
    private bool once;
    public Text RandomText;
    public string[] RandText;
    private void Awake()
    {

        // The frame-rate cap is application-wide, not tied to this scene.
        Application.targetFrameRate = 60;

    }

    void Start()
    {
        if( SceneManager.GetActiveScene().buildIndex == 0)
        {
            LoadAnySceneLoading();
        }
        
        // A scene entered after a pause starts with time running and the audio listener unpaused
        // at full volume.
        Time.timeScale = 1;
        AudioListener.volume = 1f;
        AudioListener.pause = false;
       
    }


    public void LoadScene(int scene)
    {
        
        SceneManager.LoadScene(scene);
        SceneManager.LoadScene(scene, LoadSceneMode.Single);
    }


    /// <summary>
    /// PAUSE & DEATH LOADBUTTON
    /// </summary>
    /// <param name="scene"></param>
    public void ClearLoad(int scene)
    {
       
        // Restores normal time before leaving, since the pause or death screen may have frozen it.
        Time.timeScale = 1;

        ///////////////////CLEAR IT/////////
       
        Resources.UnloadUnusedAssets();
        ObjectPoolManager.Instance.objectsPool.Clear();
        SceneManager.LoadScene(scene, LoadSceneMode.Single);

        
        AudioListener.pause = false;
        
    }




    public void LoadAnySceneLoading()
    {
       
        StartCoroutine(LoadLevelRealProgress());
        startText.SetActive(false);
        loadingText.SetActive(true);
    }

    IEnumerator LoadLevelRealProgress()
    {
        
        yield return new WaitForSeconds(1);
        
         ao = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);
        // While activation is held back, Unity stops reported progress at 0.9 until
        // allowSceneActivation is set, so the loop waits for exactly that value.
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            // The bar shows raw progress, so 0.45 fills it to 0.45 and it never passes 0.9 until
            // it is forced to 1 below.
            progBar.fillAmount = ao.progress;
            if (ao.progress <= 0.89f)
            {
                loadingText.SetActive(true);
            }

            if (ao.progress == 0.9f)
            {
                progBar.fillAmount = 1;
                // Releasing activation is what lets isDone become true and ends the loop.
                ao.allowSceneActivation = true;
            }

            yield return null;
        }

    }

  
    public void LoadMMainMenu()
    {
        
        StartCoroutine(LoadLevelRealProgressMenu());
        startText.SetActive(false);
        loadingText.SetActive(true);
    }

    IEnumerator LoadLevelRealProgressMenu()
    {
       
        yield return new WaitForSeconds(1);
        ao = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);

        // Assets are unloaded right after the load starts, while the current scene is still
        // active.
        Resources.UnloadUnusedAssets();
        ObjectPoolManager.Instance.objectsPool.Clear();
       

        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            progBar.fillAmount = ao.progress;
            if (ao.progress <= 0.89f)
            {
                loadingText.SetActive(true);
            }

            if (ao.progress == 0.9f)
            {
                progBar.fillAmount = 1;
                ao.allowSceneActivation = true;
            }

            yield return null;
        }

    }
    

    public void LoadMainMenuPause()
    {
        Time.timeScale = 1;
         
        // Same sequence as the menu loader, but it drives startText2 and loadingText2 instead of
        // the first pair.
        StartCoroutine(LoadLevelRealProgressMenu2());
        startText2.SetActive(false);
        loadingText2.SetActive(true);
    }

    IEnumerator LoadLevelRealProgressMenu2()
    {
        
        yield return new WaitForSeconds(1);
        ao = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);

        Resources.UnloadUnusedAssets();
        ObjectPoolManager.Instance.objectsPool.Clear();

        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            progBar.fillAmount = ao.progress;
            if (ao.progress <= 0.89f)
            {
                loadingText2.SetActive(true);
            }

            if (ao.progress == 0.9f)
            {
                progBar.fillAmount = 1;
                ao.allowSceneActivation = true;
            }

            yield return null;
        }

    }

    IEnumerator LoadLevelRealProgressMovie()
    {

        yield return new WaitForSeconds(1);
        ao = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);

       

        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            progBar.fillAmount = ao.progress;
            if (ao.progress <= 0.89f)
            {
                loadingText.SetActive(true);
            }

            if (ao.progress == 0.9f)
            {
                progBar.fillAmount = 1;
                ao.allowSceneActivation = true;
            }

            yield return null;
        }

    }


    public void LoadMovie()
    {
        // Stops the DragonBones armature's animation and shows the skip button before loading
        // build index 1 like the other loaders.
        dbAramatureData.animation.Stop(null);
        skipButton.SetActive(true);
        StartCoroutine(LoadLevelRealProgressMovie());
        startText.SetActive(false);
        loadingText.SetActive(true);
    }
    
    public void loadLext()
    {
    }

    public void GenTrack()
    {
        // Only raises the static TrackGenerator flag; no scene is loaded here.
        TrackGenerator.isTrack = true;
    }
    

}
