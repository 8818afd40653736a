using UnityEngine;

/// <summary>
/// The menu music and the UI sounds; it lives for the whole run, so the music goes on across the menus.
/// </summary>
public class UISoundController : MonoBehaviour {
	private static UISoundController instance;
	
	private AudioSource source;
	private AudioClip[] clips = new AudioClip[(int)UISound.MAX_UI_SOUND];
	
	public static UISoundController GetInstance(){
		if(instance == null)
			instance = new GameObject("UI_SOUND").AddComponent(typeof(UISoundController)) as UISoundController;
		return instance;
	}
	
	void Awake(){
		DontDestroyOnLoad(gameObject);
		source = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		source.clip = Resources.Load("Sounds/MENU_MUSIC") as AudioClip;
		for(int i = 0; i < clips.Length; i++)
			clips[i] = Resources.Load("Sounds/" + (UISound)i) as AudioClip;
	}
	
	// Not restarted while it plays.
	public void PlayUIMusic(){
		if(!source.isPlaying) source.Play();
	}
	
	public void PlaySound(UISound id){
		source.PlayOneShot(clips[(int)id]);
	}
}
