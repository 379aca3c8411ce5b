/*
 * Tracks one run of the level. Pickups call the Increase and Cloud methods. Update adds time-based
 * score, converts sets of three CPU, HDD and RAM into clouds, and toggles pause. OnGUI draws the
 * live values, and OnDisable folds this run's counters into the cumulative PlayerPrefs totals that
 * the game-over screen reads.
 */
using UnityEngine;

public class HUDScript : MonoBehaviour {
    /// <summary>
    /// Raw score. Each unit shows as 100 points, so one second of play adds 100 and a pickup of 10
    /// adds 1000.
    /// </summary>
    float scoreF;
    int score;
    int totalDeaths;
    int currentClouds;
    /// <summary>
    /// This is the saved total from earlier runs, read at Awake. It is added to currentClouds for
    /// display and is only updated in PlayerPrefs by OnDisable.
    /// </summary>
    int totalClouds;
    int currentCPU;
    int currentHDD;
    int currentRAM;
    /// <summary>
    /// The cloud counters are progress toward the next cloud and are drawn down by Update. The
    /// current counters only grow and are saved as run totals.
    /// </summary>
    int cloudCPU;
    int cloudHDD;
    int cloudRAM;
    float currentPlayed;
    bool paused = false;
    GameObject pausedText;
    int disableAudio;


    void Awake()
    {
        // The stored death count is read here, and OnDisable writes it back plus one, so each
        // ended run counts as a death.
        totalDeaths = PlayerPrefs.GetInt("totalDeaths", 0);
        totalClouds = PlayerPrefs.GetInt("totalClouds", 0);
        pausedText = GameObject.Find("pausedGUI");
        disableAudio = PlayerPrefs.GetInt("disableAudio", 0);
        if (disableAudio == 0)
        {
            AudioListener.volume = 1;
        }
        else if (disableAudio == 1)
        {
            AudioListener.volume = 0;
        }
    }

    public void IncreaseScore(int amount)
    {
        scoreF += amount;
    }
    public void IncreaseCPU(int numCPU)
    {
        currentCPU += numCPU;
    }
    public void IncreaseHDD(int numHDD)
    {
        currentHDD += numHDD;
    }
    public void IncreaseRAM(int numRAM)
    {
        currentRAM += numRAM;
    }
    public void CloudCPU(int amount)
    {
        cloudCPU += amount;
    }
    public void CloudHDD(int amount)
    {
        cloudHDD += amount;
    }
    public void CloudRAM(int amount)
    {
        cloudRAM += amount;
    }

    void OnDisable()
    {
        // Disabling happens when the scene unloads, for example on the load of the game-over
        // scene. The displayed score is stored then.
        score = (int)(scoreF * 100);
        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.SetInt("totalCPU", PlayerPrefs.GetInt("totalCPU", 0) + currentCPU);
        PlayerPrefs.SetInt("totalHDD", PlayerPrefs.GetInt("totalHDD", 0) + currentHDD);
        PlayerPrefs.SetInt("totalRAM", PlayerPrefs.GetInt("totalRAM", 0) + currentRAM);
        // Each running total adds this run's count to the stored value, defaulting to 0 the first
        // time.
        PlayerPrefs.SetInt("totalClouds", PlayerPrefs.GetInt("totalClouds", 0) + currentClouds);
        PlayerPrefs.SetFloat("totalPlayed", PlayerPrefs.GetFloat("totalPlayed", 0) + currentPlayed);
        // The high score is replaced only when strictly beaten.
        if (score > PlayerPrefs.GetInt("highScore"))
        {
            PlayerPrefs.SetInt("highScore", score);

        }
        PlayerPrefs.SetInt("totalDeaths", totalDeaths + 1);


    }

    void OnGUI()
    {
        GUIStyle hudstyle = new GUIStyle();
        hudstyle.fontSize = Screen.height / 25;
        hudstyle.normal.textColor = Color.black;
        // The black copies offset by one pixel form an outline under the white labels drawn last.
        GUI.Label(new Rect(11, Screen.height / 80, 180, 30), "Score: " + (int)(scoreF * 100) + "\nHigh Score: " + PlayerPrefs.GetInt("highScore"), hudstyle);

        // FAKE OUTLINE;
        GUI.Label(new Rect(9, Screen.height / 80, 180, 30), "Score: " + (int)(scoreF * 100) + "\nHigh Score: " + PlayerPrefs.GetInt("highScore"), hudstyle);
        GUI.Label(new Rect(10, Screen.height / 80 + 1, 180, 30), "Score: " + (int)(scoreF * 100) + "\nHigh Score: " + PlayerPrefs.GetInt("highScore"), hudstyle);
        GUI.Label(new Rect(10, Screen.height / 80 - 1, 180, 30), "Score: " + (int)(scoreF * 100) + "\nHigh Score: " + PlayerPrefs.GetInt("highScore"), hudstyle);

        GUI.Label(new Rect(Screen.width/80 * 69 + 1, Screen.height / 90, 180, 70), "Clouds: " + (currentClouds + totalClouds) + "\nCPU: "
               + cloudCPU + "\nHDD: " + cloudHDD + "\nRAM: " + cloudRAM, hudstyle);

        GUI.Label(new Rect(Screen.width/80 * 69 - 1, Screen.height / 90, 180, 70), "Clouds: " + (currentClouds + totalClouds) + "\nCPU: "
               + cloudCPU + "\nHDD: " + cloudHDD + "\nRAM: " + cloudRAM, hudstyle);
        GUI.Label(new Rect(Screen.width/80 * 69, Screen.height / 90 + 1, 180, 70), "Clouds: " + (currentClouds + totalClouds) + "\nCPU: "
               + cloudCPU + "\nHDD: " + cloudHDD + "\nRAM: " + cloudRAM, hudstyle);
        GUI.Label(new Rect(Screen.width/80 * 69, Screen.height / 90 - 1, 180, 70), "Clouds: " + (currentClouds + totalClouds) + "\nCPU: "
               + cloudCPU + "\nHDD: " + cloudHDD + "\nRAM: " + cloudRAM, hudstyle);


        // END FAKE OUTLINE;

        hudstyle.normal.textColor = Color.white;
        GUI.Label(new Rect(10, Screen.height / 80, 180, 30), "Score: " + (int)(scoreF * 100) + "\nHigh Score: " + PlayerPrefs.GetInt("highScore"), hudstyle);

        GUI.Label(new Rect(Screen.width/80 * 69, Screen.height / 90, 180, 70), "Clouds: " + (currentClouds + totalClouds) + "\nCPU: "
            + cloudCPU + "\nHDD: " + cloudHDD + "\nRAM: " + cloudRAM, hudstyle);
    }

    void Update()
    {
        // At most one cloud forms per frame. For example, counters of 4, 3 and 5 become 1, 0 and
        // 2, with 50 added to the score, which is 5000 displayed.
        if (cloudCPU >= 3 && cloudHDD >= 3 && cloudRAM >= 3)
        {
            scoreF += 50;
            currentClouds++;
            cloudCPU -= 3;
            cloudHDD -= 3;
            cloudRAM -= 3;
        }
        // Time.deltaTime is 0 while timeScale is 0, so score and play time stop growing during
        // pause.
        scoreF += Time.deltaTime;
        score = (int)scoreF;
        currentPlayed += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(1))
        {

            if (paused == false)
            {
                paused = true;
                Time.timeScale = 0;
                pausedText.GetComponent<Renderer>().enabled = true;
                // This return stops the unpause block below from seeing the same key press and
                // undoing the pause in the same frame.
                return;
            }
        }
        // Update still runs at a time scale of zero, so the same input resumes play and hides the
        // paused text.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(1))
        {
            if (paused == true)
            {
                paused = false;
                Time.timeScale = 1;
                pausedText.GetComponent<Renderer>().enabled = false;
            }
        }
    }
}
