/*
 * Enables the child object for the current level and places a vehicle at that level's spawn
 * transform.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    public Transform[] position;
    // Use this for initialization
    void Start () {

        transform.GetChild(GameStateManager._instance().getCurrentLevel()).gameObject.SetActive(true);


    }

    public void SetPosition(AbstractVehicals _vehicals){
        // The current level indexes the position array directly, just as it picks the child in
        // Start, so level N uses position[N].
        _vehicals.transform.position = position[GameStateManager._instance().getCurrentLevel()].position;
        _vehicals.transform.rotation = position[GameStateManager._instance().getCurrentLevel()].rotation;
    }

}
