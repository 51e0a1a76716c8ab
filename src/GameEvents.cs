/*
 * Static hub: callEvent passes a game state and its sender to the GameNotification subscribers.
 */
using UnityEngine;

public class GameEvents {

	public delegate void Notification(GameState gs,MonoBehaviour mb);

	public static event Notification GameNotification;
	public static void  callEvent(GameState gameState, MonoBehaviour mono){
		GameNotification(gameState,mono);
	}

}
