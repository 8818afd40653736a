using UnityEngine;

/// <summary>
/// One button's place in the gamepad navigation: its neighbours, indexed by XperiaNavDirection, and the
/// handler sent on select.
/// </summary>
public class UIButtonNavigation {
	public GameObject owner;
	public GameObject[] neighbours;
	public string callBack;
	
	public UIButtonNavigation(GameObject owner, GameObject[] neighbours, string callBack){
		this.owner = owner;
		this.neighbours = neighbours;
		this.callBack = callBack;
	}
}
