/*
 * Shows saved player statistics over a background box, with a button back to the menu and Escape
 * to quit. OnGUI rebuilds its styles and rectangles on every GUI pass, so the layout follows the
 * current screen size. Every value is read from PlayerPrefs, and any key that was never saved
 * shows as 0. Each block of text is outlined by drawing it in black four times, each copy shifted
 * by one pixel, and then drawing it in white on top.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StatisticsScript : MonoBehaviour {

	void OnGUI(){
		//Statistics Screen Design

		//Creates the GUI

		GUIStyle buttonOutline = new GUIStyle("button");
		GUIStyle guiTextStyle = new GUIStyle();

		// Screen.width and Screen.height are ints, so the division runs first and rounds down:
		// with a width of 1000, 1000 / 80 is 12, and 12 * 4 gives 48 rather than 50.
		float boxLeft = Screen.width / 80 * 4;
		float boxTop = Screen.height / 30 * 11;
		float boxWidth = Screen.width / 80 * 72;
		float boxHeight = Screen.height / 13 * 5;

		//Background Box for Statistics

		GUI.Box(new Rect(boxLeft, boxTop, boxWidth, boxHeight), "");

		// The font size follows the screen height, so a height of 1080 gives 72.
		guiTextStyle.fontSize = Screen.height/15;

		//Titles For the Statistics
		guiTextStyle.normal.textColor = Color.black;

		//HIGHSCORE, TOTAL DEATHS, TOTAL JUMPS, TOTAL PLAY TIME
		GUI.Label(new Rect(Screen.width/80 * 5 + 1, Screen.height/5 * 2, 180, 30), "High Score: " + PlayerPrefs.GetInt("highScore") + "\nGames Played: " + PlayerPrefs.GetInt("totalDeaths") + "\nTimes Jumped: " + PlayerPrefs.GetInt("totalJumps") + "\nTime Played: " + (long)PlayerPrefs.GetFloat("totalPlayed"), guiTextStyle);
		// With the label above, these black copies are shifted one pixel right, left, down and up
		// from the white label's position, which leaves a dark border around the text.
		GUI.Label(new Rect(Screen.width/80 * 5 - 1, Screen.height/5 * 2, 180, 30), "High Score: " + PlayerPrefs.GetInt("highScore") + "\nGames Played: " + PlayerPrefs.GetInt("totalDeaths") + "\nTimes Jumped: " + PlayerPrefs.GetInt("totalJumps") + "\nTime Played: " + (long)PlayerPrefs.GetFloat("totalPlayed"), guiTextStyle);
		GUI.Label(new Rect(Screen.width/80 * 5, Screen.height/5 * 2 + 1, 180, 30), "High Score: " + PlayerPrefs.GetInt("highScore") + "\nGames Played: " + PlayerPrefs.GetInt("totalDeaths") + "\nTimes Jumped: " + PlayerPrefs.GetInt("totalJumps") + "\nTime Played: " + (long)PlayerPrefs.GetFloat("totalPlayed"), guiTextStyle);
		GUI.Label(new Rect(Screen.width/80 * 5, Screen.height/5 * 2 - 1, 180, 30), "High Score: " + PlayerPrefs.GetInt("highScore") + "\nGames Played: " + PlayerPrefs.GetInt("totalDeaths") + "\nTimes Jumped: " + PlayerPrefs.GetInt("totalJumps") + "\nTime Played: " + (long)PlayerPrefs.GetFloat("totalPlayed"), guiTextStyle);

		//CPU, HDD, RAM, Clouds
		GUI.Label(new Rect(Screen.width/80 * 59 + 1, Screen.height/5 * 2, 180, 70), "CPU: " + PlayerPrefs.GetInt("totalCPU") + "\nHDD: " + PlayerPrefs.GetInt("totalHDD") + "\nRAM: " + PlayerPrefs.GetInt("totalRAM") + "\nClouds: " + PlayerPrefs.GetInt("totalClouds"), guiTextStyle);
		// The right column starts at 59/80 of the width and uses the same four-offset outline as
		// the left column.
		GUI.Label(new Rect(Screen.width/80 * 59 - 1, Screen.height/5 * 2, 180, 70), "CPU: " + PlayerPrefs.GetInt("totalCPU") + "\nHDD: " + PlayerPrefs.GetInt("totalHDD") + "\nRAM: " + PlayerPrefs.GetInt("totalRAM") + "\nClouds: " + PlayerPrefs.GetInt("totalClouds"), guiTextStyle);
		GUI.Label(new Rect(Screen.width/80 * 59, Screen.height/5 * 2 + 1, 180, 70), "CPU: " + PlayerPrefs.GetInt("totalCPU") + "\nHDD: " + PlayerPrefs.GetInt("totalHDD") + "\nRAM: " + PlayerPrefs.GetInt("totalRAM") + "\nClouds: " + PlayerPrefs.GetInt("totalClouds"), guiTextStyle);
		GUI.Label(new Rect(Screen.width/80 * 59, Screen.height/5 * 2 - 1, 180, 70), "CPU: " + PlayerPrefs.GetInt("totalCPU") + "\nHDD: " + PlayerPrefs.GetInt("totalHDD") + "\nRAM: " + PlayerPrefs.GetInt("totalRAM") + "\nClouds: " + PlayerPrefs.GetInt("totalClouds"), guiTextStyle);

		// This has to come after the black copies, because all labels share this style and
		// whatever is drawn last appears on top.
		guiTextStyle.normal.textColor = Color.white;
		// The cast to long drops the fraction of the stored float, so 12.9 is shown as 12.
		GUI.Label(new Rect(Screen.width/80 * 5, Screen.height/5 * 2, 180, 30), "High Score: " + PlayerPrefs.GetInt("highScore") + "\nGames Played: " + PlayerPrefs.GetInt("totalDeaths") + "\nTimes Jumped: " + PlayerPrefs.GetInt("totalJumps") + "\nTime Played: " + (long)PlayerPrefs.GetFloat("totalPlayed"), guiTextStyle);
		GUI.Label(new Rect(Screen.width/80 * 59, Screen.height/5 * 2, 180, 70), "CPU: " + PlayerPrefs.GetInt("totalCPU") + "\nHDD: " + PlayerPrefs.GetInt("totalHDD") + "\nRAM: " + PlayerPrefs.GetInt("totalRAM") + "\nClouds: " + PlayerPrefs.GetInt("totalClouds"), guiTextStyle);
	
		//Buttons

		//Button Outline


		buttonOutline.fontSize = Screen.height/28;

		//Sets the colors of the button and it's text
		buttonOutline.normal.textColor = Color.white;
		
		//RETURN Button
		if (GUI.Button (new Rect(Screen.width/7*3, Screen.height/13*10, Screen.width/6, Screen.height/9), "Main Menu", buttonOutline)) 
			Application.LoadLevel("menu");
	}

	void Update(){
		// GetKeyDown is true only on the frame the key is pressed, so holding Escape calls Quit
		// once.
		if(Input.GetKeyDown(KeyCode.Escape)) 
			Application.Quit();
	//end UPDATE
	}
//end class
}
