using UnityEngine;
using System;

/// <summary>
/// Starts the phone's plugins: in-app billing, whose restored purchases make this the full version.
/// </summary>
public class PluginController : MonoBehaviour {
	private static PluginController instance;
	
	// Made on first use when the intro has not made it, so a start in any scene has one.
	public static PluginController INSTANCE {
		get {
			if(instance == null) new GameObject().AddComponent(typeof(PluginController));
			return instance;
		}
	}
	public static event Action restorationDone;
	
	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void OnEnable(){
		InAppBilling.restoreFinishedEvent += OnRestoreFinished;
	}
	
	void OnDisable(){
		InAppBilling.restoreFinishedEvent -= OnRestoreFinished;
	}
	
	public void Initalize(){
		InAppBilling.init();
		InAppBilling.restoreTransactions();
	}
	
	// The Lite build sells one thing, the full version, so any restored purchase is it.
	private void OnRestoreFinished(string[] products){
		CONST.IS_FULL_VERSION = products.Length > 0;
		if(restorationDone != null) restorationDone();
	}
}
