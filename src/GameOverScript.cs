/*
 * Drives the game-over screen. It applies the stored audio setting, reads the run's totals from
 * PlayerPrefs once in Start, and then draws them each GUI pass with outlined text, along with
 * buttons to replay or return to the menu.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	int highScore;
	int score;
	int totalDeaths;
	float totalPlayed;
	int disableAudio;
	
	void Awake()
	{
		// The setting is stored as 0 for on and 1 for off. Any other value leaves the listener
		// volume as it was.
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
	
	void Start()
	{
		this.GetComponent<AudioSource>().Play();
		// These keys are written by the HUD's OnDisable when the level scene unloads. The values
		// are read once, so the screen shows the state at scene start.
		score = PlayerPrefs.GetInt("score");
		highScore = PlayerPrefs.GetInt("highScore");
		totalDeaths = PlayerPrefs.GetInt("totalDeaths");
		totalPlayed = PlayerPrefs.GetFloat("totalPlayed");
	}
	
	 void OnGUI()
	{
		GUIStyle hudstyle = new GUIStyle();
		GUIStyle buttonstyle = new GUIStyle("button");
		// Font sizes scale with screen height. For example, 700 pixels high gives button text of
		// size 25 and HUD text of size 28.
		buttonstyle.fontSize = Screen.height / 28;
		hudstyle.fontSize = Screen.height / 25;
		hudstyle.normal.textColor = Color.black;
		// The black copies are drawn one pixel left, right, up and down of the final position.
		// Together they leave a dark rim around the white text drawn last.
		GUI.Label(new Rect(11, Screen.height / 80, 180, 30), "Score: " + score + "\nHigh Score: " + highScore, hudstyle);
		
		// FAKE OUTLINE;
		GUI.Label(new Rect(9, Screen.height / 80, 180, 30), "Score: " + score + "\nHigh Score: " + highScore, hudstyle);
		GUI.Label(new Rect(10, Screen.height / 80 + 1, 180, 30), "Score: " + score + "\nHigh Score: " + highScore, hudstyle);
		GUI.Label(new Rect(10, Screen.height / 80 - 1, 180, 30), "Score: " + score + "\nHigh Score: " + highScore, hudstyle);
		
		// The integer division happens before the multiply. For example, a width of 800 gives
		// 800/80 = 10, times 69 = 690 pixels.
		GUI.Label(new Rect(Screen.width/80 * 69 + 1, Screen.height / 90, 180, 70), "Clouds: " + PlayerPrefs.GetInt("totalClouds"), hudstyle);
		
		GUI.Label(new Rect(Screen.width/80 * 69 - 1, Screen.height / 90, 180, 70), "Clouds: " + PlayerPrefs.GetInt("totalClouds"), hudstyle);
		GUI.Label(new Rect(Screen.width/80 * 69, Screen.height / 90 + 1, 180, 70), "Clouds: " + PlayerPrefs.GetInt("totalClouds"), hudstyle);
		GUI.Label(new Rect(Screen.width/80 * 69, Screen.height / 90 - 1, 180, 70), "Clouds: " + PlayerPrefs.GetInt("totalClouds"), hudstyle);
		
		// END FAKE OUTLINE;
		
		hudstyle.normal.textColor = Color.white;
		// This is drawn after the black copies so it sits on top. The style's colour is changed in
		// place between the two passes.
		GUI.Label(new Rect(10, Screen.height / 80, 180, 30), "Score: " + score + "\nHigh Score: " + highScore, hudstyle);
		GUI.Label(new Rect(Screen.width/80 * 69, Screen.height / 90, 180, 70), "Clouds: " + PlayerPrefs.GetInt("totalClouds"), hudstyle);
		// GUI.Button returns true on the pass where it is clicked, and that loads the named scene.
		if(GUI.Button(new Rect(Screen.width / 5 * 2, Screen.height / 2, Screen.width / 6, Screen.height / 9),
		              "Play Again", buttonstyle))
		{
			Application.LoadLevel("level");
		}
		if (GUI.Button(new Rect(Screen.width/5 * 2, Screen.height/8 * 6, Screen.width/6, Screen.height/9), "Main Menu", buttonstyle))
		{
			Application.LoadLevel("menu");
		}
		
	}
	void Update()
	{
		// Escape exits the application from this screen.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
