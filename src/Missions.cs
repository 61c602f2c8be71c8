/*
 * Tracks seven sets of missions for a run game and keeps every mission flag and progress counter
 * in CryptograpicEncryption storage. Start installs the key array and then fills the mission panel
 * once through AssignedMission. Because of that single call, the panel shows the state from scene
 * load and is not refreshed during play. Update polls every frame, and a stage value stored under
 * "isMSet1" picks the active set: the key is absent for set 1 and holds 2 to 7 for the later sets.
 * When a mission is met it gets a flag and a three-second popup, and once all of a set's closing
 * keys exist the stage moves on. MissionCompleted hides the popup again.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class Missions : MonoBehaviour
{
    /// <summary>
    /// Holds two sprites for a mission row. Index 0 is drawn while the row's completion key is
    /// missing and index 1 once it exists, so the array needs at least two entries.
    /// </summary>
    public Sprite[] missionTextBar;
    /// <summary>
    /// Completion popup. Its first child must carry a Text, which receives the title of each
    /// mission as it is met.
    /// </summary>
    public GameObject missionCompleted;
    /// <summary>
    /// Panel that lists the current set. AssignedMission hides it once the last set is finished.
    /// </summary>
    public GameObject currentMissionSet;

    // Start is called before the first frame update
    void Start()
    {
        // The key array is assigned before AssignedMission runs, so the first encrypted reads
        // already see it. Every later CryptograpicEncryption call from Update uses the same static
        // array.
        CryptograpicEncryption.keys = new string[5] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };

        // This is called only once, so the rows and progress counts drawn here stay as they were
        // at load, even if Update completes missions in the same scene.
        AssignedMission();
    }

    // Update is called once per frame
    void Update()
    {
        // Once MSet7Completed exists, nothing else in Update runs, so the per-frame storage reads
        // stop after the final set.
        if (!CryptograpicEncryption.HasKey("MSet7Completed"))
        {
            // A missing stage key means set 1 is active. Later sets are reached only through the
            // else-if chain on the stored value. After set 7 the stage becomes 8, which no branch
            // matches.
            if (!CryptograpicEncryption.HasKey("isMSet1"))
            {
                // Each mission first tests its own completion flag. A met mission therefore writes
                // its flag, shows the popup and schedules the hide once, not on every frame.
                if (!CryptograpicEncryption.HasKey("isS1M1"))
                {
                    // currentScore is a live per-run value read from CoinDetection. Reaching 2000
                    // within a single run is enough: 1999 does not count and 2000 does.
                    if (CoinDetection.currentScore >= 2000)
                    {

                        CryptograpicEncryption.SetInt("isS1M1", 1);
                        // In set 1 each flag is written to disk at once through PlayerPrefs.Save,
                        // so quitting right after the popup keeps the mission done.
                        PlayerPrefs.Save();
                        missionCompleted.SetActive(true);
                        // The popup title is overwritten, not queued. If two missions are met in
                        // the same frame, the one checked last is the title shown, and each of
                        // them schedules its own hide call.
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Reach 2000m in one Run";
                        // Invoke looks MissionCompleted up by its string name three seconds later.
                        // Renaming that method without changing this string stops the popup from
                        // being hidden.
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS1M2"))
                {
                    // Coins5000 is a stored total that adds up across runs, unlike CoinDetection's
                    // per-run values. A total of 250 or more completes the mission.
                    if (CryptograpicEncryption.GetInt("Coins5000") >= 250)
                    {
                        CryptograpicEncryption.SetInt("isS1M2", 1);
                        PlayerPrefs.Save();
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 250 Lotus";
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS1M3"))
                {
                    // The mission counts as met as soon as the key S1M3 exists in storage,
                    // whatever value it holds. This class never writes that key.
                    if (CryptograpicEncryption.HasKey("S1M3"))
                    {

                        CryptograpicEncryption.SetInt("isS1M3", 1);
                        PlayerPrefs.Save();
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Use SaveMe Once";
                        Invoke("MissionCompleted", 3);
                    }
                }

                // The set closes in the same frame its third flag is written, because this check
                // follows the three mission checks. Stage 2 takes effect only from the next frame,
                // since the else-if chain has already been passed.
                if (CryptograpicEncryption.HasKey("isS1M1") && CryptograpicEncryption.HasKey("isS1M2") && CryptograpicEncryption.HasKey("isS1M3"))
                {
                    CryptograpicEncryption.SetInt("isMSet1", 2);
                    CryptograpicEncryption.SetInt("MSet1Completed", 1);
                    // The Coins5000 total is removed when set 1 closes. Set 7's lotus target
                    // therefore counts only lotus added to that key after this point, not set 1's
                    // 250 or more.
                    PlayerPrefs.DeleteKey("Coins5000");
                    PlayerPrefs.Save();
                }
            }
            else if (CryptograpicEncryption.GetInt("isMSet1") == 2)
            {
                if (!CryptograpicEncryption.HasKey("isS2M1"))
                {
                    // currentCoinsScore counts lotus in the current run only. For example, 150 in
                    // one run and 100 in the next never reaches 200.
                    if (CoinDetection.currentCoinsScore >= 200)
                    {
                        CryptograpicEncryption.SetInt("isS2M1", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 200 Lotus in One Run";
                        Invoke("MissionCompleted", 3);
                    }
                }

                if (!CryptograpicEncryption.HasKey("isS2M2"))
                {
                    // Jump20 is a stored cumulative count, so hurdles jumped over several runs add
                    // up toward 100.
                    if (CryptograpicEncryption.GetInt("Jump20") >= 100)
                    {
                        CryptograpicEncryption.SetInt("isS2M2", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Jump Over 100 Hurdles";
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS2M3"))
                {
                    // Gems are counted per run, so both gems must come in the same run.
                    if (CoinDetection.currentGemScore >= 2)
                    {

                        CryptograpicEncryption.SetInt("isS2M3", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 2 Gems in One Run";
                        Invoke("MissionCompleted", 3);
                    }
                }


                // Closing set 2 writes stage 3 and MSet2Completed. Unlike set 1, no counter key is
                // removed here.
                if (CryptograpicEncryption.HasKey("isS2M1") && CryptograpicEncryption.HasKey("isS2M2") && CryptograpicEncryption.HasKey("isS2M3"))
                {
                    CryptograpicEncryption.SetInt("isMSet1", 3);
                    CryptograpicEncryption.SetInt("MSet2Completed", 1);
                }
            }
            else if (CryptograpicEncryption.GetInt("isMSet1") == 3)
            {
                if (!CryptograpicEncryption.HasKey("isS3M1"))
                {
                    // As with S1M3, the mere presence of the key S3M1 marks this mission as met.
                    if (CryptograpicEncryption.HasKey("S3M1"))
                    {

                        CryptograpicEncryption.SetInt("isS3M1", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Use SaveMe Twice in One Run";
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS3M2"))
                {
                    if (CoinDetection.currentCoinsScore >= 500)
                    {

                        CryptograpicEncryption.SetInt("isS3M2", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 500 Lotus in One Run";
                        Invoke("MissionCompleted", 3);
                    }
                }

                // The third condition is the presence of totalSpentCoins, a key this class never
                // writes. The set advances as soon as that key exists alongside both mission
                // flags.
                if (CryptograpicEncryption.HasKey("isS3M1") && CryptograpicEncryption.HasKey("isS3M2") && CryptograpicEncryption.HasKey("totalSpentCoins"))
                {
                    CryptograpicEncryption.SetInt("isMSet1", 4);
                    CryptograpicEncryption.SetInt("MSet3Completed", 1);
                }
            }

            else if (CryptograpicEncryption.GetInt("isMSet1") == 4)
            {
                // Set 4 has no isS4M1 flag. Its first mission is tested only through the key Robo1
                // in the closing condition below.
                if (!CryptograpicEncryption.HasKey("isS4M2"))
                {
                    // The test is for exactly 3, so the mission is met on a frame where the run's
                    // power-up counter equals 3 while the flag is still missing.
                    if (CoinDetection.powerUpsCounter == 3)
                    {

                        CryptograpicEncryption.SetInt("isS4M2", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 3 PowerUps in One Run";
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS4M3"))
                {
                    // The run's score must reach 1000 on a frame where
                    // CoinDetection.isCoinCollected is false.
                    if (CoinDetection.currentScore >= 1000 && !CoinDetection.isCoinCollected && CoinDetection.currentScore > 1)
                    {

                        CryptograpicEncryption.SetInt("isS4M3", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "1000m without Collecting Lotus";
                        Invoke("MissionCompleted", 3);
                    }
                }

                // Robo1 stands in for the first mission's flag, the same key AssignedMission uses
                // for row one's tick.
                if (CryptograpicEncryption.HasKey("Robo1") && CryptograpicEncryption.HasKey("isS4M2") && CryptograpicEncryption.HasKey("isS4M3"))
                {
                    CryptograpicEncryption.SetInt("isMSet1", 5);
                    CryptograpicEncryption.SetInt("MSet4Completed", 1);
                }
            }

            else if (CryptograpicEncryption.GetInt("isMSet1") == 5)
            {
                if (!CryptograpicEncryption.HasKey("isS5M1"))
                {
                    // As in set 4, this is an exact-count test: the run's power-up counter must
                    // read exactly 5 on some frame.
                    if (CoinDetection.powerUpsCounter == 5)
                    {
                        CryptograpicEncryption.SetInt("isS5M1", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 5 PowerUps in One Run";
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS5M2"))
                {
                    // Distance is per run: 5000 must be reached within a single run.
                    if (CoinDetection.currentScore >= 5000)
                    {

                        CryptograpicEncryption.SetInt("isS5M2", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Reach 5000m in one Run";
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS5M3"))
                {
                    // Dodge25 is a stored cumulative count, so barriers dodged across runs add up
                    // toward 200.
                    if (CryptograpicEncryption.GetInt("Dodge25") >= 200)
                    {

                        CryptograpicEncryption.SetInt("isS5M3", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Dodge 200 Barriers";
                        Invoke("MissionCompleted", 3);
                    }
                }

                if (CryptograpicEncryption.HasKey("isS5M1") && CryptograpicEncryption.HasKey("isS5M2") && CryptograpicEncryption.HasKey("isS5M3"))
                {
                    CryptograpicEncryption.SetInt("isMSet1", 6);
                    CryptograpicEncryption.SetInt("MSet5Completed", 1);
                }
            }

            else if (CryptograpicEncryption.GetInt("isMSet1") == 6)
            {
                if (!CryptograpicEncryption.HasKey("isS6M1"))
                {
                    // PowerCount is the stored cumulative total, unlike the per-run
                    // powerUpsCounter used in sets 4 and 5. Power-ups from all runs add up toward
                    // 20.
                    if (CryptograpicEncryption.GetInt("PowerCount") >= 20)
                    {
                        CryptograpicEncryption.SetInt("isS6M1", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 20 PowerUps";
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS6M2"))
                {
                    // Lotus are counted per run here, so 2500 must come in a single run.
                    if (CoinDetection.currentCoinsScore >= 2500)
                    {

                        CryptograpicEncryption.SetInt("isS6M2", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 2500 Lotus in One Run";
                        Invoke("MissionCompleted", 3);
                    }
                }

                if (!CryptograpicEncryption.HasKey("isS6M3"))
                {
                    // Distance is per run here, so 10000 must be reached in a single run.
                    if (CoinDetection.currentScore >= 10000)
                    {

                        CryptograpicEncryption.SetInt("isS6M3", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Reach 10000m in one Run";
                        Invoke("MissionCompleted", 3);
                    }
                }

                if (CryptograpicEncryption.HasKey("isS6M1") && CryptograpicEncryption.HasKey("isS6M2") && CryptograpicEncryption.HasKey("isS6M3"))
                {
                    CryptograpicEncryption.SetInt("isMSet1", 7);
                    CryptograpicEncryption.SetInt("MSet6Completed", 1);
                }
            }

            else if (CryptograpicEncryption.GetInt("isMSet1") == 7)
            {
                if (!CryptograpicEncryption.HasKey("isS7M1"))
                {
                    // Jump50 is another stored cumulative count, kept under its own key apart from
                    // Jump20, and must reach 300.
                    if (CryptograpicEncryption.GetInt("Jump50") >= 300)
                    {

                        CryptograpicEncryption.SetInt("isS7M1", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Jump Over 300 Hurdles";
                        Invoke("MissionCompleted", 3);
                    }
                }


                if (!CryptograpicEncryption.HasKey("isS7M2"))
                {
                    // Coins5000 is read again here. Because closing set 1 removed the key, only
                    // lotus counted after that point go toward 5000.
                    if (CryptograpicEncryption.GetInt("Coins5000") >= 5000)
                    {

                        CryptograpicEncryption.SetInt("isS7M2", 1);
                        missionCompleted.SetActive(true);
                        missionCompleted.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Collect 5000 Lotus";
                        Invoke("MissionCompleted", 3);
                    }
                }

                // This class writes no isS7M3 key. The set closes once that key exists in storage
                // alongside the two flags written above.
                if (CryptograpicEncryption.HasKey("isS7M1") && CryptograpicEncryption.HasKey("isS7M2") && CryptograpicEncryption.HasKey("isS7M3"))
                {
                    CryptograpicEncryption.SetInt("isMSet1", 8);
                    // After this, stage 8 matches no branch, the outer guard stops Update, and
                    // AssignedMission hides the panel at the next load.
                    CryptograpicEncryption.SetInt("MSet7Completed", 1);
                }
            }
        }
    }

    /// <summary>
    /// Fills the three mission rows, their progress counts and the set label from stored keys. Each
    /// row's sprite is missionTextBar[1] if its completion key exists and missionTextBar[0]
    /// otherwise. GameObject.Find returns only active objects, so the named rows and labels must be
    /// active when Start runs.
    /// </summary>
    void AssignedMission()
    {
        // Hiding the panel does not end the method, so the chain below still runs. With the stage
        // at 8, none of its branches match, so no Find is tried on the hidden rows.
        if (CryptograpicEncryption.HasKey("MSet7Completed"))
        {
            currentMissionSet.SetActive(false);
        }
        if (!CryptograpicEncryption.HasKey("isMSet1"))
        {
            GameObject.Find("CurrentMission1Text").GetComponent<Text>().text = "Reach 2000m in one Run";
            // Progress text shows the target first and then the current count. With 120 stored,
            // the row reads "Collect 250/120 Lotus". The count is the stored total at load time.
            GameObject.Find("CurrentMission2Text").GetComponent<Text>().text = "Collect 250/" + CryptograpicEncryption.GetInt("Coins5000") + " Lotus";
            GameObject.Find("CurrentMission3Text").GetComponent<Text>().text = "Use SaveMe Once"; 
            GameObject.Find("SetNumber").GetComponent<Text>().text = "Mission 1";

            if (!CryptograpicEncryption.HasKey("isS1M1"))
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS1M2"))
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS1M3"))
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[1];
            }
        }
        else if (CryptograpicEncryption.GetInt("isMSet1") == 2)
        {
            GameObject.Find("CurrentMission1Text").GetComponent<Text>().text = "Collect 200 Lotus in One Run";
            GameObject.Find("CurrentMission2Text").GetComponent<Text>().text = "Jump Over 100/" + CryptograpicEncryption.GetInt("Jump20") + " Hurdles";
            GameObject.Find("CurrentMission3Text").GetComponent<Text>().text = "Collect 2 Gems in One Run";
            GameObject.Find("SetNumber").GetComponent<Text>().text = "Mission 2";

            if (!CryptograpicEncryption.HasKey("isS2M1"))
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS2M2"))
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS2M3"))
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[1];
            }
        }
        else if (CryptograpicEncryption.GetInt("isMSet1") == 3)
        {
            GameObject.Find("CurrentMission1Text").GetComponent<Text>().text = "Use SaveMe Twice in One Run";
            GameObject.Find("CurrentMission2Text").GetComponent<Text>().text = "Collect 500 Lotus in One Run";
            // The number shown comes from SpentCoins. The row's tick below depends only on whether
            // totalSpentCoins exists, which is the same key as Update's closing test for this set.
            GameObject.Find("CurrentMission3Text").GetComponent<Text>().text = "Spend 1500/" + CryptograpicEncryption.GetInt("SpentCoins") + " Lotus in Inventory";
            GameObject.Find("SetNumber").GetComponent<Text>().text = "Mission 3";

            if (!CryptograpicEncryption.HasKey("isS3M1"))
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS3M2"))
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("totalSpentCoins"))
            {

                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[1];
            }
        }
        else if (CryptograpicEncryption.GetInt("isMSet1") == 4)
        {
            // Row one has no flag of its own. Its tick follows the Robo1 key, the same key
            // Update's closing check uses.
            GameObject.Find("CurrentMission1Text").GetComponent<Text>().text = "Unlock Modi 2.0 Character";
            GameObject.Find("CurrentMission2Text").GetComponent<Text>().text = "Collect 3 PowerUps in One Run";
            GameObject.Find("CurrentMission3Text").GetComponent<Text>().text = "1000m without Collecting Lotus";
            GameObject.Find("SetNumber").GetComponent<Text>().text = "Mission 4";

            if (!CryptograpicEncryption.HasKey("Robo1"))
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS4M2"))
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS4M3"))
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[1];
            }
        }
        else if (CryptograpicEncryption.GetInt("isMSet1") == 5)
        {
            GameObject.Find("CurrentMission1Text").GetComponent<Text>().text = "Collect 5 PowerUps in One Run";
            GameObject.Find("CurrentMission2Text").GetComponent<Text>().text = "Reach 5000m in one Run";
            GameObject.Find("CurrentMission3Text").GetComponent<Text>().text = "Dodge 200/" + CryptograpicEncryption.GetInt("Dodge25") + " Barriers";
            GameObject.Find("SetNumber").GetComponent<Text>().text = "Mission 5";

            if (!CryptograpicEncryption.HasKey("isS5M1"))
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS5M2"))
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS5M3"))
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[1];
            }
        }
        else if (CryptograpicEncryption.GetInt("isMSet1") == 6)
        {
            GameObject.Find("CurrentMission1Text").GetComponent<Text>().text = "Collect 20/" + CryptograpicEncryption.GetInt("PowerCount") + " PowerUps";
            GameObject.Find("CurrentMission2Text").GetComponent<Text>().text = "Collect 2500 Lotus in One Run";
            GameObject.Find("CurrentMission3Text").GetComponent<Text>().text = "Reach 10000m in one Run";
            GameObject.Find("SetNumber").GetComponent<Text>().text = "Mission 6";

            if (!CryptograpicEncryption.HasKey("isS6M1"))
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS6M2"))
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS6M3"))
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[1];
            }
        }
        else if (CryptograpicEncryption.GetInt("isMSet1") == 7)
        {
            GameObject.Find("CurrentMission1Text").GetComponent<Text>().text = "Jump Over 300/" + CryptograpicEncryption.GetInt("Jump50") + " Hurdles";
            GameObject.Find("CurrentMission2Text").GetComponent<Text>().text = "Collect 5000/" + CryptograpicEncryption.GetInt("Coins5000") + " Lotus"; ;
            // Row three's text has no counter. Its tick follows isS7M3, the key Update needs to
            // close the last set.
            GameObject.Find("CurrentMission3Text").GetComponent<Text>().text = "One Full Upgrade PowerUp";
            GameObject.Find("SetNumber").GetComponent<Text>().text = "Mission 7";

            if (!CryptograpicEncryption.HasKey("isS7M1"))
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission1").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS7M2"))
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission2").GetComponent<Image>().sprite = missionTextBar[1];
            }

            if (!CryptograpicEncryption.HasKey("isS7M3"))
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[0];
            }
            else
            {
                GameObject.Find("CurrentMission3").GetComponent<Image>().sprite = missionTextBar[1];
            }
        }
    }

    /// <summary>
    /// Target of the three-second Invoke calls in Update. It only deactivates the popup, so when
    /// several calls are pending, the first one to fire hides the popup for all of them.
    /// </summary>
    void MissionCompleted()
    {
        missionCompleted.SetActive(false);
    }
}
