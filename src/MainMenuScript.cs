/*
 * Draws the main menu. It has buttons to start the level, toggle audio, open the statistics scene
 * and quit, and Escape also quits.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
		int disableAudio;
		
		 void OnGUI()
		{
			 // The setting is re-read on each GUI pass, so a click shows its new label on the next
			 // pass. Volume itself is applied by scripts that read the key in Awake.
			 disableAudio = PlayerPrefs.GetInt("disableAudio", 0);
				GUIStyle buttonstyle = new GUIStyle("button");
				buttonstyle.fontSize = Screen.height / 28;
				buttonstyle.normal.textColor = Color.white;
				// Button positions come from integer fractions of the screen. For example, a width
				// of 900 gives 900/9 × 3 = 300 pixels.
				if (GUI.Button(new Rect(Screen.width/9 * 3, Screen.height/11 *7, Screen.width/6, Screen.height/9), "Play", buttonstyle))
				{
						Application.LoadLevel("level");
				}
				// With a value other than 0 or 1, no audio button is drawn.
				if (disableAudio == 0)
				{
					GUI.backgroundColor = Color.green;
					if (GUI.Button(new Rect(Screen.width/34 * 18, Screen.height/11 *7, Screen.width/6, Screen.height/9), "Audio Enabled", buttonstyle))
					{
						PlayerPrefs.SetInt("disableAudio", 1);
					}
					// The background colour is reset after the tinted button so that later buttons
					// are not green or red.
					GUI.backgroundColor = Color.black;
				}
			else if (disableAudio == 1)
			{
				GUI.backgroundColor = Color.red;
				if (GUI.Button(new Rect(Screen.width/34 * 18, Screen.height/11 *7, Screen.width/6, Screen.height/9), "Audio Disabled", buttonstyle))
				{
					PlayerPrefs.SetInt("disableAudio", 0);
				}
				GUI.backgroundColor = Color.black;
			}
				if (GUI.Button(new Rect(Screen.width/29 * 21, Screen.height/11 *7, Screen.width/6, Screen.height/9), "Statistics", buttonstyle))
				{
						Application.LoadLevel("stats");
				}
				if (GUI.Button(new Rect(Screen.width/34 * 18, Screen.height/13 * 10, Screen.width/6, Screen.height/9), "Exit", buttonstyle))
				{
						Application.Quit();
				}
				
		}
		void Update()
		{
				if (Input.GetKeyDown(KeyCode.Escape))
				{
						Application.Quit();
				}
		}
}
