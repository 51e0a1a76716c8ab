using UnityEngine;

public interface IHumanoid {

	void Walk();
	void Dead();
	void Idle();
}
