/*
 * Declares an empty behaviour; CreateLevel puts one in each level scene.
 */
using UnityEngine;

public class TimerClass : MonoBehaviour
{
}
