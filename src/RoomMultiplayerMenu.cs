/*
 * A script holding only one public paused flag, false until set.
 */
using UnityEngine;

public class RoomMultiplayerMenu : MonoBehaviour
{
	public bool isPaused;
}
