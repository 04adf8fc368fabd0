/*
 * Handles reaching the finish line: when this object collides with an object named "Finish Line",
 * it hides the driving controls, credits a reward for the current LevelSelect.levelIndex and opens
 * the level-finished screen. Rewards and progress are kept in PlayerPrefs under "Coins", "Level"
 * and per-level "sahne" keys. The public bool fields record which outcome occurred, so other code
 * can read them through the static instance. A level whose key is already nonzero pays nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class finishScript : MonoBehaviour {

    /// <summary>
    /// isFinishA and isFinishB are always set as an opposite pair: A when this finish credited the
    /// reward, B when the level's key was already nonzero and nothing was credited.
    /// </summary>
    public bool isFinishA;
    public bool isFinishB;
    /// <summary>
    /// Set true on any finish of levelIndex 3 to 8 and never cleared by this class, so it stays
    /// true for the rest of the object's lifetime.
    /// </summary>
    public bool isFinishC;

    /// <summary>
    /// Each of level5 to level10 is set only when the matching index (3 to 8) credits its reward,
    /// so levelIndex 3 sets level5; none of them are reset here.
    /// </summary>
    public bool level5;
    public bool level6;
    public bool level7;
    public bool level8;
    public bool level9;
    public bool level10;

    /// <summary>
    /// Reward amount of the level just finished, assigned whether or not it was credited: 100, 200
    /// or 300 for indices 0 to 2, and 600 for 3 to 8. Index 9 leaves it unchanged.
    /// </summary>
    public int Coins;

    public static finishScript instance;

    private void Awake()
    {
        // If several finishScript objects exist, instance points to the one whose Awake ran last.
        instance = this;
    }

    // Use this for initialization
    void Start () {
      

    }

    // Update is called once per frame
    void Update () {

    }

    private void OnCollisionEnter(Collision c)
    {
        // Exact, case-sensitive match on the collided object's name; any other collision is
        // ignored.
        if (c.gameObject.name == "Finish Line")
        {
                // Shows the background panel and hides the driving controls and restart button
                // before any reward logic, so this happens for every levelIndex.
                InGameUiManager.instance.Bg.SetActive(true);
                InGameUiManager.instance.PedalAcc.SetActive(false);
                InGameUiManager.instance.PedalBrake.SetActive(false);
                InGameUiManager.instance.gear.SetActive(false);
                InGameUiManager.instance.stearing.SetActive(false);
                InGameUiManager.instance.Restart.SetActive(false);
 
            if (LevelSelect.levelIndex == 0)
            {
                // GetInt returns 0 for a missing key, so a level that was never finished before
                // counts as a first finish.
                if (PlayerPrefs.GetInt("sahne2")==0)
                {
                        // Example: stored Coins 250 and Level 3 become 350 and 4.
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
                        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                        isFinishA = true;
                        isFinishB = false;
                            
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                }
                Coins = 100;
                // Written after the check, so the next finish of levelIndex 0 reads 1 and takes
                // the no-reward branch.
                PlayerPrefs.SetInt("sahne2", 1);
                PlayerPrefs.Save();
            }
            if (LevelSelect.levelIndex == 1)
            {

                if (PlayerPrefs.GetInt("sahne3") == 0)
                {
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 200);
                        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                        isFinishA = true;
                        isFinishB = false;
                    
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                }
                Coins = 200;
                PlayerPrefs.SetInt("sahne3", 1);
                PlayerPrefs.Save();
            }
            if (LevelSelect.levelIndex == 2)
            {

                if(PlayerPrefs.GetInt("sahne4")==0)
                {
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 300);
                        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                        isFinishA = true;
                        isFinishB = false;
                    
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                }
                Coins = 300;
                PlayerPrefs.SetInt("sahne4", 1);
                PlayerPrefs.Save();
            }
            // Indices 3 to 8 follow the same pattern with a 600 reward, and they also set
            // isFinishC and their own levelN flag.
            if (LevelSelect.levelIndex == 3)
            {
                if(PlayerPrefs.GetInt("sahne5") == 0)
                {
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 600);
                        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                        isFinishA = true;
                        isFinishB = false;
                        level5 = true;
                    
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                }
                isFinishC = true;
                Coins = 600;
                PlayerPrefs.Save();

            }
            if (LevelSelect.levelIndex == 4)
            {
                if (PlayerPrefs.GetInt("sahne6") ==0)
                {
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 600);
                        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                        isFinishA = true;
                        isFinishB = false;
                        level6 = true;
                    
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                }
                isFinishC = true;
                PlayerPrefs.Save();
                Coins = 600;

            }
            if(LevelSelect.levelIndex == 5)
            {
                if (PlayerPrefs.GetInt("sahne7") == 0)
                {
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 600);
                    PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                    isFinishA = true;
                    isFinishB = false;
                    level7 = true;
                   
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                }
                isFinishC = true;
                PlayerPrefs.Save();
                Coins = 600;

            }
            if (LevelSelect.levelIndex == 6)
            {
                if (PlayerPrefs.GetInt("sahne8") == 0)
                {
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 600);
                    PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                    isFinishA = true;
                    isFinishB = false;
                    level8 = true;
                
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                }
                isFinishC = true;
                Coins = 600;
                PlayerPrefs.Save();

            }
            if (LevelSelect.levelIndex == 7)
            {
                if (PlayerPrefs.GetInt("sahne9") == 0)
                {
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 600);
                    PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                    isFinishA = true;
                    isFinishB = false;
                    level9 = true;
                    
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                   
                }
                isFinishC = true;
                Coins = 600;
                PlayerPrefs.Save();
            }
            if (LevelSelect.levelIndex == 8)
            {
                if (PlayerPrefs.GetInt("sahne10") == 0)
                {
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 600);
                    PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                    isFinishA = true;
                    isFinishB = false;
                    level10 = true;
                    
                }
                else
                {
                    isFinishA = false;
                    isFinishB = true;
                }
                isFinishC = true;
                Coins = 600;
                PlayerPrefs.Save();

            }
            // The final index only logs; no reward, flag or Coins value is changed.
            if (LevelSelect.levelIndex == 9)
            {
              
                Debug.Log("last level");
            }

            // Reached for every finish-line collision, including indices with no matching block,
            // after any branch's PlayerPrefs.Save has run.
            InGameUiManager.instance.LevelFinishedScreen();

        }
    }

}
