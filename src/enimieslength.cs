using UnityEngine;

public class enimieslength : MonoBehaviour
{
	// Every enemy of the level is dead.
	public static bool complete;
}
