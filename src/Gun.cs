using UnityEngine;

public class Gun : MonoBehaviour
{
	// The scope's zoom, 0 to 3.
	public static float SliderValue;
}
