/*
 * Passenger that walks a list of waypoints with walk, idle and dead animations. SetPath sets the
 * route, reversing it for drop-offs, and then starts walking. Update steps toward the current
 * waypoint each frame and deactivates the passenger after the last one.
 */
using UnityEngine;

public class HumanController : MonoBehaviour , IHumanoid{


	public PassengerState _State;
	private Animation _Animation;
	private bool isWalk ;
	public Transform[] path;
	private int currentIndex;

	private Transform nextPoint;
	public float speed;
	// Use this for initialization
	void Start () {
		isWalk = false;
		// Starts at -1 so the first NextPoint call returns path[0].
		currentIndex =-1;
		nextPoint = this.transform;
		_Animation = GetComponent<Animation>();
		Idle();
	}
	
	// Update is called once per frame
	void Update () {
		if(!isWalk)
			return;

		float dis = Vector3.Distance(transform.position, nextPoint.position);
		// Within 1 unit the next waypoint is taken; null means the path is finished and the object
		// hides itself.
		if(dis < 1){
			nextPoint = NextPoint();
			if(!nextPoint){
				Debug.Log("Null");
				isWalk = false;
				this.gameObject.SetActive(false);
			}

		}else{
			transform.LookAt(nextPoint);
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}


	}



	public void Walk(){
		nextPoint = NextPoint();
		_Animation.Play("Walk");	
		isWalk = true;
	}
	public void Dead(){
		isWalk = false;
		_Animation.Play("Dead");
	}
	public void Idle(){

		_Animation.Play("Idle");
	}

	/// <summary>
	/// Nexts the point.
	/// </summary>
	/// <returns>The point.</returns>
	private Transform NextPoint(){
		if(currentIndex < (path.Length -1)){
			currentIndex++;
			return path[currentIndex];
		}
		return null;
	}

	public void SetPath(Transform[] _path){

		switch (_State) {
		case PassengerState.Pick:	//There is no need to reverse the path
			path = _path;
			Debug.Log("Array not Revercs");
			break;
		// For a drop-off the route is reversed and the passenger is placed at its start: with
		// waypoints A, B, C it appears at C and walks to B and then A.
		case PassengerState.Drop:	//REverse the path to give proper movment
			path = ReverseArray(_path);
			transform.position = path[0].position;
			break;
		default:
			break;
		}

		Walk();
	}

	/// <summary>
	/// Builds a new array in reverse order and leaves the input unchanged.
	/// </summary>
	public Transform[] ReverseArray(Transform[] _Transform){
		int count = 0;
		Transform[] pt = new Transform[_Transform.Length];
		for(int i = (_Transform.Length -1); i>=0;i--){
			pt[count] = _Transform[i];
			count++;
		}
		return pt;
	}

	public enum PassengerState{Pick , Drop};
}
