/// <summary>
/// Game states that GameEvents.callEvent passes to its subscribers with a sender.
/// </summary>
public enum GameState{Playing , Paused , LevelComplete};
