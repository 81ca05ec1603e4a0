using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	// The sniper-zoom slider shows while this is true.
	public static bool slider;
}
