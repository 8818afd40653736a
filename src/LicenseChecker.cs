using UnityEngine;

/// <summary>
/// Asks the market's licence server whether this copy is licensed; when it is not, a popup tells the
/// player, whose buttons call the main menu's OnGotoMarket and OnExit.
/// </summary>
public class LicenseChecker : MonoBehaviour {
	private static LicenseChecker instance;
	
	// Made on first use when the intro has not made it, so a start in any scene has one.
	public static LicenseChecker INSTANCE {
		get {
			if(instance == null) new GameObject().AddComponent(typeof(LicenseChecker));
			return instance;
		}
	}
	
	// Set explicitly: eLicenseState's default is LICENSED.
	public eLicenseState licenseState = eLicenseState.NOT_CHECKED;
	
	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public void CheckLicense(){
		LicenseServer.checkAccess(OnLicenseAnswer);
	}
	
	private void OnLicenseAnswer(bool licensed){
		licenseState = licensed ? eLicenseState.LICENSED : eLicenseState.NOT_LICENSED;
		if(licenseState == eLicenseState.NOT_LICENSED){
			MonoBehaviour menu = FindObjectOfType(typeof(MainMenuHandler)) as MonoBehaviour;
			PopUpController.GetInstance().ShowLargeYesNoPopup(EN_LANG.NOT_LICENSED, EN_LANG.WARNING_TEXT, menu, "OnGotoMarket", "OnExit");
		}
	}
}
