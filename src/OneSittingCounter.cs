/*
 * Holds a static count of levels cleared in a row; static fields keep their value across scene
 * loads.
 */
using UnityEngine;

public class OneSittingCounter : MonoBehaviour
{
	public static int clearedInARow = 0;
}
