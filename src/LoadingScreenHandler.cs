/*
 * Shows a loading screen that stays across scene loads and cycles through four image variants, one
 * per launch. Awake reads the stored index, advances it, loads the matching prefab for the current
 * UI type as a child, and saves the new index. Start then writes a random upper-cased tip into the
 * child named TIPS.
 */
using UnityEngine;
using System;

public class LoadingScreenHandler : MonoBehaviour {

	private string IPHONE_PREFAB 	= "Prefabs/UI/_LoadingScreen/480/LOADING_0"; 
	private string RETINA_PREFAB = "Prefabs/UI/_LoadingScreen/960/LOADING_0";
	private string IPAD_PREFAB 	= "Prefabs/UI/_LoadingScreen/1024/LOADING_0"; 
	private string OTHERS_PREFAB	= "Prefabs/UI/_LoadingScreen/other/LOADING_0"; 
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
		

		int index = PlayerPrefs.GetInt(CONST.KEY_LOADING_INDEX, 0);
		// Stored 3 wraps to 0, and the suffix index+1 runs 1 to 4. On a first launch the stored
		// default 0 becomes 1, so variant 2 loads.
		index = (index + 1) % 4;
		RRDebug.Log(index);
		GameObject prefab = null;
		if(CONST.GAME_UI == UIType.UIIphone){
			prefab = Instantiate( Resources.Load(IPHONE_PREFAB + (index + 1))) as GameObject;
		} else if(CONST.GAME_UI == UIType.UIRetina){
			prefab = Instantiate( Resources.Load(RETINA_PREFAB + (index + 1))) as GameObject;
		} else if(CONST.GAME_UI == UIType.UIIpad){
			prefab = Instantiate( Resources.Load(IPAD_PREFAB + (index + 1))) as GameObject;
		} else {
			prefab = Instantiate( Resources.Load(OTHERS_PREFAB + (index + 1))) as GameObject;
		}
		// The prefab must be parented here before Start runs, because Start searches this object's
		// children for TIPS.
		prefab.transform.parent = transform;
		PlayerPrefs.SetInt(CONST.KEY_LOADING_INDEX, index);
	}
	
	void Start () {
		
		// Seeding from the clock gives a different tip on each launch.
		UnityEngine.Random.seed = Environment.TickCount;
		
		GameObject go = Utils.FindChildByName(this.gameObject, "TIPS");
		SpriteText s = go.GetComponent<SpriteText>();
		s.Text = EN_LANG.TIPS_STRING[ UnityEngine.Random.Range(0, EN_LANG.TIPS_STRING.Length) ].ToUpper();
		
	}
}
