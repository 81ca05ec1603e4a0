using UnityEngine;

public class Status : MonoBehaviour
{
	// A zombie has hit the player; GamePlay consumes it.
	public static bool blood1;
}
