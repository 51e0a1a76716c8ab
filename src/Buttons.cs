/*
 * Abstract base for menu and in-game button handlers, all virtual so subclasses can override them.
 * Scene changes go through MainController.Switch or a reload of the loaded level. Pause and resume
 * work only through Time.timeScale, so any handler that leaves a paused state sets it back to 1
 * first.
 */
using UnityEngine;

public abstract class Buttons : MonoBehaviour {

	public virtual void rateUs(string url){
		Application.OpenURL(url);


	}

	public virtual void QuitGame(){
		Application.Quit();
	}
	public virtual void levelSelection(){
		MainController.Switch("levelSelection");
	}

	/// <summary>
	/// Saves the chosen level as the current one before switching, so the gameplay scene can read
	/// it.
	/// </summary>
	public virtual void play(int levelnumber){
		Debug.Log("level selected :"+ levelnumber);
		Debug.Log("Level Complete :"+ GameStateManager._instance().getCompleteLevel());
		GameStateManager._instance().currentLevel(levelnumber);
		MainController.Switch("GamePlay");
	}

	public virtual void nextLevel(){
		Time.timeScale = 1;
		// Advances up to level 10, the last one; the same scene is reloaded to start it.
		if(GameStateManager._instance().getCurrentLevel() < 10){
			GameStateManager._instance().currentLevel(GameStateManager._instance().getCurrentLevel() +1);
			Application.LoadLevel(Application.loadedLevelName);
		}
			
	}

	public virtual void pause(){
		Time.timeScale = 0;
	}
	public virtual void resume(){
		Time.timeScale = 1;
	}

	/// <summary>
	/// Restores the time scale first, because a reload would otherwise start frozen after pause.
	/// </summary>
	public virtual void Reset(){
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
	}

	public virtual void Home(){
		Time.timeScale = 1;
		MainController.Switch("MainScene");
	}
}
