/*
 * Holds the passengers waiting at a stop, returns that list itself, and reactivates every
 * passenger in it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BusStop : MonoBehaviour {
	
	public List<HumanController> People;


	public List<HumanController> getPeople(){
		return this.People;

	}

	public void ActivePeople(){
		foreach (HumanController person in People) {
			person.gameObject.SetActive(true);
		}
	}

	

}
