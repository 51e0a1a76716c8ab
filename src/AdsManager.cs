using UnityEngine.Advertisements;

public class AdsManager {

	private static AdsManager _adsManager;
	private AdsManager(){

	}

	public static AdsManager Instance {
		get {
			if(_adsManager == null){
				return _adsManager = new AdsManager();
			}
			return _adsManager;
		}
	}

	/// <summary>
	/// Shows a video ad when the ad service has one ready.
	/// </summary>
	/// <returns><c>true</c>, if an ad was shown, <c>false</c> otherwise.</returns>
	public bool ShowUnityAd(){
		if(Advertisement.IsReady()){
			Advertisement.Show();
			return true;
		}
		return false;
	}
}
