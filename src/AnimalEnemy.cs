using UnityEngine;

/// <summary>
/// What every animal behaviour shares: its current state, which Status sets to HURT.
/// </summary>
public class AnimalEnemy : MonoBehaviour
{
	public enum STATE
	{
		IDLE,
		HURT
	}

	public STATE state = STATE.IDLE;

	public void SetState (int newState)
	{
		state = (STATE)newState;
	}
}
