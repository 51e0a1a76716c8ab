using UnityEngine;

public class MainController {

	/// <summary>
	/// Loads the named scene.
	/// </summary>
	public static void Switch(string scene){
		Application.LoadLevel(scene);
	}
}
