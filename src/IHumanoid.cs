/// <summary>
/// Three actions a humanoid implements: walking, dying and standing idle.
/// </summary>
public interface IHumanoid {

	void Walk();
	void Dead();
	void Idle();
}
