/*
 * Drives the main menu: Start shows the saved high score and plays a cheer when a high-score flag
 * in PlayerPrefs is 1, and the button handlers play a select sound and then open store pages,
 * quit, load the settings scene, or hide the menu and load the day or night farm scene. play and
 * playnight are coroutines, so they must be run with StartCoroutine, and each then starts its
 * matching loader coroutine.
 */
using UnityEngine;
using System.Collections;

public class MenuScript2 : MonoBehaviour 
{
	public GameObject loadingobj = null;
	
	
	public GameObject btnplay = null;
	public GameObject btnplaynight = null;
	
	public GameObject btnmoregames = null;
	
	
	
	public GameObject loadingcontainerdisable = null;
	
	public GUISkin myskin;
	public GUISkin defskin;
	public int highscore;
	
	public int ishighscore;
	
	
	
	public AudioClip cheersound = null;
	
	void Start () 
	{
		//scoremanager

		highscore = PlayerPrefs.GetInt("HighScore");
		
		GameObject.Find("highscore").guiText.text= highscore.ToString();
	
		
		// Setting the flag back to 0 right after the cheer means the sound plays on only one menu
		// load for each time the flag is set to 1.
		ishighscore = PlayerPrefs.GetInt("IsHighScore") ;
				
		if (ishighscore ==1)
		{
			audio.PlayOneShot(cheersound);
			ishighscore = 0;
			PlayerPrefs.SetInt("IsHighScore", 0);
			
		}
		
		int totalscore = PlayerPrefs.GetInt("TotalScore");
		
	
		ishighscore = PlayerPrefs.GetInt("IsHighScore") ;
				
		if (ishighscore ==1)
		{
			audio.Play ();
			ishighscore = 0;
			PlayerPrefs.SetInt("IsHighScore", 0);
			
		}
	}
	
	
	void Update () 
	{
	
	}

	   	
	public IEnumerator play()
	{
		
		GameObject.Find("btnselectsound").audio.Play();
		// The quarter-second wait lets the select sound start before the menu buttons are hidden
		// and the scene load begins.
		yield return new WaitForSeconds(.25f);
		
		loadingobj.SetActiveRecursively(true);
		
		
		btnplay.SetActiveRecursively(false);
		btnplaynight.SetActiveRecursively(false);
		btnmoregames.SetActiveRecursively(false);
		
		GameObject.Find("highcontainer").SetActiveRecursively(false);
		
		StartCoroutine(LoadSelectLevel());
		
		
		
	}
	
	
	public IEnumerator playnight()
	{
		
		GameObject.Find("btnselectsound").audio.Play();
		yield return new WaitForSeconds(.25f);
		
		loadingobj.SetActiveRecursively(true);
		
		btnplay.SetActiveRecursively(false);
		btnplaynight.SetActiveRecursively(false);
		btnmoregames.SetActiveRecursively(false);
		
		
		GameObject.Find("highcontainer").SetActiveRecursively(false);
		
		StartCoroutine(LoadSelectLevelnight());
		
		
		
	}
	
	
	
	
	public void moregames()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		
	}
	
	
	public void quit()
	{
		
		
		GameObject.Find("btnselectsound").audio.Play();
		
		Application.Quit();
		
		
	}
	
		public void setting()
	{
		
		
		GameObject.Find("btnselectsound").audio.Play();
		
		Application.LoadLevel("finalsettings");
		
	}

	
	
		
	
	public void rate()
	{

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		
	}
	
	
	
	
	 public IEnumerator LoadSelectLevel()
	{
		Handheld.StartActivityIndicator();
		// Yielding before LoadLevel lets at least one frame pass, so the loading object and the
		// activity indicator can appear before the scene is loaded.
		yield return new WaitForSeconds(0);
		Application.LoadLevel("farmsceneday");
		
		
	}
	
		 public IEnumerator LoadSelectLevelnight()
	{
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		Application.LoadLevel("farmscenedaynight");
		
		
	}
}
