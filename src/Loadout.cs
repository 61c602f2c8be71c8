/*
 * Runs the loadout screen where the player picks a level and a character before starting a run.
 * Level 0 is SiFi and is always open; level 1 is Village and opens only when the Village key is
 * stored. Character 0 is always open, and characters 1 to 4 each open on their own stored key;
 * only an open choice is written back as selectedCharacter. Arrow handlers call RedrawLevel, which
 * ends in SelectedCharacter, so each arrow press recomputes the texture, arrow buttons, animation
 * and isCharLocked. Update copies isCharLocked onto the start button every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loadout : MonoBehaviour
{
    public Animator RajiniLoadoutAnimator;
    public Sprite[] selectedlevelImage;
    /// <summary>
    /// Display names by character index. Its length bounds NextCharacter, and each used index also
    /// needs an entry in ModiDressMat.
    /// </summary>
    public string[] charName;
    /// <summary>
    /// Textures applied to ModiBodyMat by character index, so entries 0 to 4 must all be filled.
    /// </summary>
    public Texture2D[] ModiDressMat;
    /// <summary>
    /// SetTexture on this material changes it for every renderer that uses it.
    /// </summary>
    public Material ModiBodyMat;
    public GameObject selectedLevelBG;
    public GameObject levelNext;
    public GameObject LevelPre;
    public GameObject CharNext;
    public GameObject CharPre;
    public GameObject CharLock;
    public GameObject LevelLock;
    /// <summary>
    /// Index into charName and ModiDressMat, 0 to 4 in the branches below. It can point at a locked
    /// character while the stored value stays on the last open one.
    /// </summary>
    private int selectedCharacter;
    /// <summary>
    /// 0 for SiFi, 1 for Village. Both values load the same scene in LoadLevelRealProgress.
    /// </summary>
    private int selectedLevel;
    
    public AsyncOperation ao;
    public Image progBar;
    public GameObject loadingText;
    public GameObject runText;
    /// <summary>
    /// Read only by Update, which turns it into the start button's interactable state.
    /// </summary>
    private bool isCharLocked = false;
    private bool isLevelLocked = false;
    public AudioSource shivajicoin;

    void Start()
    {
        // The key set must be assigned before the HasKey and GetInt calls below.
        CryptograpicEncryption.keys = new string[] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };

      
        // NextLevel runs SelectedCharacter while selectedCharacter still holds its default 0, so
        // the stored choice is applied only by the later SelectedCharacter call.
        NextLevel();
        if (CryptograpicEncryption.HasKey("selectedCharacter"))
        {
           
            selectedCharacter = CryptograpicEncryption.GetInt("selectedCharacter");
        }
        else
        {
            // With nothing stored, the first character is shown and nothing is written yet.
            selectedCharacter = 0;
            // Plays the menu animation on layer 0 from its start, at normalized time 0.
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2",0,0);
        }

        SelectedCharacter();

    }

    public void NextLevel()
    {
       

        // Shows Village. The right arrow is disabled and the left one enabled, since only two
        // levels exist.
        selectedLevelBG.GetComponent<Animator>().Play("VillageSelecrtedAnim");
        LevelPre.GetComponent<Button>().interactable = true;
        levelNext.GetComponent<Button>().interactable = false;
        GameObject.Find("LevelName").GetComponent<Text>().text = "Village";
        
        if (CryptograpicEncryption.HasKey("Village") == true)
        {
            // Village is selected and persisted only when unlocked. When it is locked,
            // selectedLevel keeps its previous value and only the lock overlay and isLevelLocked
            // change.
            selectedLevel = 1;
            CryptograpicEncryption.SetInt("selectedLevel", 1);
            PlayerPrefs.Save();
            LevelLock.SetActive(false);
            isLevelLocked = false;
        }
        else
        {
            LevelLock.SetActive(true);
            isLevelLocked = true;
        }
        SelectedCharacter();
    }


    public void SwitchSifi()
    {
        // The character is persisted only while the Shivaji key exists; SwitchVillage below writes
        // it with no such check.
        if (CryptograpicEncryption.HasKey("Shivaji") == true)
        {
            CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);

            PlayerPrefs.Save();
        }
        SelectedCharacter();
    }
    public void SwitchVillage()
    {
        CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);

        PlayerPrefs.Save();
        SelectedCharacter();
    }

    public void PreviousLevel()
    {

        selectedLevelBG.GetComponent<Animator>().Play("SifiSelecrtedAnim");
        LevelPre.GetComponent<Button>().interactable = false;
        levelNext.GetComponent<Button>().interactable = true;
        GameObject.Find("LevelName").GetComponent<Text>().text = "SiFi";
        
        // SiFi has no unlock key, so it is always selected, persisted and shown without a lock.
        selectedLevel = 0;
        CryptograpicEncryption.SetInt("selectedLevel", 0);
        PlayerPrefs.Save();
        LevelLock.SetActive(false);
        isLevelLocked = false;

        SelectedCharacter();
    }

    /// <summary>
    /// Redraws the level that is shown, for the character arrows: SiFi when it was chosen, otherwise
    /// Village.
    /// </summary>
    void RedrawLevel()
    {
        // For example, selectedLevel 1, or 0 with Village marked locked, routes to NextLevel. Both
        // branches end in SelectedCharacter, so callers get the character view refreshed as well.
        if (selectedLevel == 0 && isLevelLocked == false) PreviousLevel(); else NextLevel();
    }


    public void NextCharacter()
    {
       
        // Stops at the last charName entry, so on the last character only the refresh below runs
        // again.
        if (selectedCharacter + 1 < charName.Length)
        {
            selectedCharacter++;
            
        GameObject.Find("CharName").GetComponent<Text>().text = charName[selectedCharacter];
        }
        // Reached only when charName has at most one entry, since otherwise the index has already
        // moved past 0.
        if (selectedCharacter == 0)
        {
            CharLock.SetActive(false);
            GameObject.Find("StartButton").GetComponent<Button>().interactable = true;
            RajiniLoadoutAnimator.Play("Robo2Menu1",0,0);
            CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
            PlayerPrefs.Save();
            RedrawLevel();
        }
        if (selectedCharacter == 1)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            RedrawLevel();
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2",0,0);
            // An unlocked character is written as the stored choice. A locked one shows the lock
            // overlay but leaves the stored choice on the last unlocked character; for example,
            // stepping from 0 to a locked 1 leaves 0 stored.
            if (CryptograpicEncryption.HasKey("Robo1") == true)
            {
                CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
                PlayerPrefs.Save();
                CharLock.SetActive(false);
                isCharLocked = false;
            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;

            }

        }
        if (selectedCharacter == 2)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            RedrawLevel();
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Shivaji") == true)
            {

                CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
                PlayerPrefs.Save();
                CharLock.SetActive(false);
                isCharLocked = false;

            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;

            }

        }
        if (selectedCharacter == 3)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            RedrawLevel();
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Basha") == true)
            {
                CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
                PlayerPrefs.Save();
                CharLock.SetActive(false);
                isCharLocked = false;

            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;

            }

        }
        if (selectedCharacter == 4)
        {
            // The last index disables the next arrow; any other index enables both arrows in the
            // else branch.
            CharNext.GetComponent<Button>().interactable = false;
            CharPre.GetComponent<Button>().interactable = true;
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            RedrawLevel();
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Kabali") == true)
            {
                CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
                PlayerPrefs.Save();
                CharLock.SetActive(false);
                isCharLocked = false;

            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;

            }
        }
        else
        {
            CharNext.GetComponent<Button>().interactable = true;
            CharPre.GetComponent<Button>().interactable = true;
        }
    }


    public void PreviousCharacter()
    {
       
        // Clamps at 0, and the name label changes only when the index actually moves.
        if (selectedCharacter > 0)

        {
            selectedCharacter--;
            GameObject.Find("CharName").GetComponent<Text>().text = charName[selectedCharacter];
        }
        // Character 0 has no unlock key, so it is always persisted and shown unlocked, and the
        // back arrow is disabled.
        if (selectedCharacter == 0)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            CharPre.GetComponent<Button>().interactable = false;
            CharNext.GetComponent<Button>().interactable = true;
            CharLock.SetActive(false);
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
            PlayerPrefs.Save();
            RedrawLevel();
            isCharLocked = false;
        }
        else
        {
            CharPre.GetComponent<Button>().interactable = true;
            CharNext.GetComponent<Button>().interactable = true;
            
        }
        if (selectedCharacter == 1)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            RedrawLevel();
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            // The unlocked branches here do not clear isCharLocked themselves. SelectedCharacter,
            // reached through RedrawLevel just above, has already set it from the same key.
            if (CryptograpicEncryption.HasKey("Robo1") == true)
            {
                CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
                PlayerPrefs.Save();
                CharLock.SetActive(false);
            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;
            }

        }
        if (selectedCharacter == 2)
       
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            RedrawLevel();
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Shivaji") == true)
            {
                CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
                PlayerPrefs.Save();
                CharLock.SetActive(false);
            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;
            }

        }
        if (selectedCharacter == 3)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            RedrawLevel();
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Basha") == true)
            {
                CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
                PlayerPrefs.Save();
                CharLock.SetActive(false);
            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;
            }

        }
        if (selectedCharacter == 4)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            CharNext.GetComponent<Button>().interactable = false;
            CharPre.GetComponent<Button>().interactable = true;
            RedrawLevel();
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Kabali") == true)
            {
                CryptograpicEncryption.SetInt("selectedCharacter", selectedCharacter);
                PlayerPrefs.Save();
                CharLock.SetActive(false);
            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;
            }

      
        }

    }
    /// <summary>
    /// Rebuilds the character view from selectedCharacter alone without writing anything: name,
    /// body texture, arrow states, animation, and the lock flag taken from that character's key.
    /// Indexes above 4 only update the name.
    /// </summary>
    public void SelectedCharacter()
    {
        GameObject.Find("CharName").GetComponent<Text>().text = charName[selectedCharacter];
        if (selectedCharacter == 0)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            CharPre.GetComponent<Button>().interactable = false;
            CharNext.GetComponent<Button>().interactable = true;
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            isCharLocked = false;
            CharLock.SetActive(false);
        }
        if (selectedCharacter == 1)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            CharPre.GetComponent<Button>().interactable = true;
            CharNext.GetComponent<Button>().interactable = true;
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Robo1") == true)
            {
                isCharLocked = false;
                CharLock.SetActive(false);
            }
            else
            {
                isCharLocked = true;
                CharLock.SetActive(true);
            }
        }
        if (selectedCharacter == 2)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            CharPre.GetComponent<Button>().interactable = true;
            CharNext.GetComponent<Button>().interactable = true;
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Shivaji") == true)
            {
                isCharLocked = false;
                CharLock.SetActive(false);
            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked =true;
            }
        }
        if (selectedCharacter == 3)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            CharPre.GetComponent<Button>().interactable = true;
            CharNext.GetComponent<Button>().interactable = true;
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Basha") == true)
            {
                isCharLocked = false;
                CharLock.SetActive(false);
            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;
            }
        }
        if (selectedCharacter == 4)
        {
            ModiBodyMat.SetTexture("_MainTex", ModiDressMat[selectedCharacter]);
            CharPre.GetComponent<Button>().interactable = true;
            CharNext.GetComponent<Button>().interactable = false;
            RajiniLoadoutAnimator.Play("ShivajiMenuStunt2", 0, 0);
            if (CryptograpicEncryption.HasKey("Kabali") == true)
            {
                isCharLocked = false;
                CharLock.SetActive(false);
            }
            else
            {
                CharLock.SetActive(true);
                isCharLocked = true;
            }
        }
    }

    public void RunWithLoadout()
    {
        runText.SetActive(false);
        loadingText.SetActive(true);
        StartCoroutine(LoadLevelRealProgress());
    }

    IEnumerator LoadLevelRealProgress()
    {
        yield return new WaitForSeconds(1);

        // Both level values load build index 3, and this class only ever assigns 0 or 1 to
        // selectedLevel.
        if (selectedLevel == 0)
        {
            ao = SceneManager.LoadSceneAsync(3, LoadSceneMode.Single);
        }

        if (selectedLevel == 1)
        {
            ao = SceneManager.LoadSceneAsync(3, LoadSceneMode.Single);
        }

        // Unloads unused assets while the target scene loads in the background.
        Resources.UnloadUnusedAssets();

        // Holding activation caps progress at 0.9. A value such as 0.6 shows as 0.6 on the bar; at
        // 0.9 the loop fills the bar to 1 and releases activation.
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

    void Update()
    {
        // Polled every frame so the start button always follows the latest lock state set by the
        // character handlers.
        if (isCharLocked == false)
        {
            GameObject.Find("StartButton").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("StartButton").GetComponent<Button>().interactable = false;
        }
    }
}
