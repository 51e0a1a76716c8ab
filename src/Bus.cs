using UnityEngine;

public class Bus : AbstractVehicals {

	public LevelManager levelManager;
	// Use this for initialization
	void Start () {
		levelManager.SetPosition(this);
	}
}
