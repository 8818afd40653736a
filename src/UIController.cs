using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every screen: builds the screen's layout for the device's scale, loads the next scene behind
/// the loading screen, plays the UI sounds and keeps the gamepad navigation between the buttons.
/// </summary>
public class UIController : MonoBehaviour {
	protected string prefab480;
	protected string prefab960;
	protected string prefab1024;
	protected GameObject prefabGO;
	
	protected bool isLoading = false;
	
	protected ArrayList navButtonList = new ArrayList();
	protected int navIndex = 0;
	protected UIButtonNavigation currentNav;
	
	public virtual void Awake(){
		// Phones of any other scale use the smallest layout.
		string prefab = prefab480;
		if(CONST.GAME_UI == UIType.UIRetina) prefab = prefab960;
		else if(CONST.GAME_UI == UIType.UIIpad) prefab = prefab1024;
		
		prefabGO = Instantiate(Resources.Load(prefab)) as GameObject;
		prefabGO.transform.parent = transform;
	}
	
	public virtual void Start(){
		iPhoneSettings.screenCanDarken = false;
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = true;
		
		// The loading screen of the previous scene stays up until this scene starts.
		LoadingScreenHandler loading = FindObjectOfType(typeof(LoadingScreenHandler)) as LoadingScreenHandler;
		if(loading != null) Destroy(loading.gameObject);
	}
	
	public IEnumerator LoadLevelByName(string levelName){
		isLoading = true;
		new GameObject("LOADING_SCREEN").AddComponent(typeof(LoadingScreenHandler));
		// The next scene reads where it came from.
		PlayerPrefs.SetString(CONST.KEY_PREV_SCENE, Application.loadedLevelName);
		// One frame for the loading screen to show.
		yield return null;
		Application.LoadLevel(levelName);
	}
	
	public void PlaySoundById(UISound id){
		UISoundController.GetInstance().PlaySound(id);
	}
	
	/// <summary>
	/// Neighbours are up, down, left and right; callBack is the handler's name, sent on select.
	/// </summary>
	public void AddNavButton(GameObject owner, GameObject up, GameObject down, GameObject left, GameObject right, string callBack){
		navButtonList.Add(new UIButtonNavigation(owner, new GameObject[]{ up, down, left, right }, callBack));
	}
	
	/// <summary>
	/// The entry of owner's neighbour in that direction, passing over hidden ones; a button may have
	/// several entries, one for each neighbour that may be the shown one.
	/// </summary>
	public UIButtonNavigation GetNavigationObject(GameObject owner, XperiaNavDirection direction){
		foreach(UIButtonNavigation nav in navButtonList){
			if(nav.owner != owner) continue;
			GameObject next = nav.neighbours[(int)direction];
			if(next == null) continue;
			SpriteRoot sprite = next.GetComponent<SpriteRoot>();
			if(sprite != null && sprite.IsHidden()) continue;
			foreach(UIButtonNavigation entry in navButtonList)
				if(entry.owner == next) return entry;
		}
		return null;
	}
}
