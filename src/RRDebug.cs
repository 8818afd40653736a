using UnityEngine;

/// <summary>
/// The game's own log.
/// </summary>
public class RRDebug {
	public static void Log(object message){
		Debug.Log(message);
	}
}
