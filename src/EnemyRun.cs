using UnityEngine;

/// <summary>
/// A running animal of any species; Status scores it by Myself's name (GOAT, RABBIT, STAG or BEAR).
/// </summary>
public class EnemyRun : MonoBehaviour
{
	public GameObject Myself;
}
