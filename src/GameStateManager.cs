using UnityEngine;



/// <summary>
/// Lazy singleton; all state lives in PlayerPrefs, so the instance itself holds nothing.
/// </summary>
public class GameStateManager {

    private static GameStateManager GSM;


    private const string levelComplete = "complete";
    private const string levelNumber = "levelNumber";
    private const string currentLevelKey = "cLevel";
    private const string soundState = "sound";
    private const string materialIndex = "M";
    

    //COINS 
    private int[] levelReward = {100,100,150,100,200,500,150,200,500,500};

    private GameStateManager() { }

    // instance method to instantiate game state manager
    public static GameStateManager _instance() {
        if (GSM == null) {
            
            return GSM = new GameStateManager();
        }
        return GSM;
    }

    public void setMaterialIndex(int i){
        PlayerPrefs.SetInt(materialIndex,i);
    }

    public int getMaterialIndex(){
        // Reads 0 when nothing was selected.
        return PlayerPrefs.GetInt(materialIndex);
    }


    public void LevelCompleted(int levelNumber) {
        // Only keeps the highest completed level; a lower number leaves the saved value unchanged.
        if (levelNumber >= getCompleteLevel()) {
            PlayerPrefs.SetInt(levelComplete, levelNumber);
        } else {
            Debug.Log("level already Saved");
        }
    }


    /// <summary>
    /// Level complete.
    /// Stored the Level Unlock Level 
    /// </summary>
    /// <returns>The complete.</returns>
    public int getCompleteLevel() {
        return PlayerPrefs.GetInt(levelComplete);
    }

    /// <summary>
    /// Set the Current level Play level
    /// </summary>
    /// <param name="level">Level.</param>
    public void currentLevel(int level) {
        PlayerPrefs.SetInt(currentLevelKey, level);
    }

    /// <summary>
    /// Gets the current level.
    /// </summary>
    /// <returns>The current level.</returns>
    public int getCurrentLevel() {
        return PlayerPrefs.GetInt(currentLevelKey);
    }

    /// <summary>
    /// Sets the sound state.
    /// </summary>
    /// <param name="state">State.</param>
    public void setSoundState(int state) {
        PlayerPrefs.SetInt(soundState,state);
    }

	/// <summary>
	/// Gets the state of the sound.
	/// </summary>
	/// <returns><c>true</c>, if sound state was gotten, <c>false</c> otherwise.</returns>
    public bool getSoundState() {
        // Only a stored 1 counts as on; unset reads as 0, so sound starts off.
        if (PlayerPrefs.GetInt(soundState) == 1) {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Gets the reward.
	/// </summary>
	/// <returns>The reward.</returns>
    public int getReward(){

        // Level n pays levelReward[n - 1], e.g. level 1 gives 100 and level 6 gives 500. Only
        // levels 1 to 10 are in range, while an unset current level reads as 0.
        return levelReward[getCurrentLevel() - 1];
    }
}
