/*
 * Bus selection screen that moves the camera between preset positions, shows each bus's stats and
 * lock state, and unlocks buses through a video ad. One shared index picks the camera position,
 * the stats entry and the unlock entry, so postion and _busDetail must line up. Saved unlocks from
 * BusData are applied at start, and the chosen index is stored through GameStateManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class busDetail{
	public int id;
	public bool isUnlock;
	public float Acceleration;
	public float Speed;
	public float brake;
}


public class BusSelection : MonoBehaviour {

	public Transform[] postion;
	public Camera mainCamera;
	private bool isLeft,isRight;
	public busDetail[] _busDetail;
	public GameObject adPnl;

	private int index;
	private UIAC _UIAnimation;
	public Image Lock;
	public GameObject OKbutton;
	public GameObject VideoAdButton;
	// Use this for initialization
	void Start () {
		index = 0;
		BusState( index);
		mainCamera.transform.position = postion[index].position;
		_UIAnimation = GetComponentInParent<UIAC>();
		_UIAnimation.SetDetail(_busDetail[0].Acceleration, _busDetail[0].Speed, _busDetail[0].brake);

		// Saved unlock values are matched against busDetail.id, so ids must equal the indices
		// passed to unlockBus.
		List<int> unlockList = BusData._BusInstance.getUnlockBus();
		foreach(busDetail bus in _busDetail){
			if(unlockList.Contains(bus.id)){
				bus.isUnlock = true;
			}
		}

	}

	/// <summary>
	/// An arrow flag is never cleared once set, so every physics step moves the camera 3% of the
	/// remaining distance toward postion[index] and refreshes the stats and lock UI.
	/// </summary>
	void FixedUpdate(){
		if(isLeft){
			mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, postion[index].position, 0.03f);
			_UIAnimation.SetDetail(_busDetail[index].Acceleration, _busDetail[index].Speed, _busDetail[index].brake);
			BusState(index);
		}
		if(isRight){
			mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, postion[index].position, 0.03f);
			_UIAnimation.SetDetail(_busDetail[index].Acceleration, _busDetail[index].Speed, _busDetail[index].brake);
			BusState(index);
		}
	}

	/// <summary>
	/// Sets the lock state of the selected bus.
	/// </summary>
	/// <param name="index">Index.</param>
	void BusState(int index){
		if(_busDetail[index].isUnlock == false){
			Lock.enabled = true;
			VideoAdButton.SetActive(true);
			OKbutton.SetActive(false);
		}else if(_busDetail[index].isUnlock == true){
			Lock.enabled = false;
			VideoAdButton.SetActive(false);
			OKbutton.SetActive(true);
		}
	}






	/// <summary>
	/// Left, right and select buttons
	/// </summary>
	public void BtnLeft(){

		// Wraps around: with 3 positions, left from 0 gives 2, and right from 2 gives 0.
		index = index == 0 ? this.postion.Length -1 : index-1;
		isLeft = true;
	}
	public void BtnRight(){
		index = index == this.postion.Length-1 ? 0 : index+1;
		isRight = true;
	}
	/// <summary>
	/// Select bus for main scene
	/// </summary>
	public void BtnSelect(){
		// The bus index is saved as the material index for the gameplay scene.
		GameStateManager._instance().setMaterialIndex(index);
		Debug.Log("Bus Seleceted ==> "+ index);
		_UIAnimation.PlayPnlAnimation(transform.root.GetChild(2).gameObject,true);
	}

	/// <summary>
	/// Shows the video ads. To unlock Bus
	/// </summary>
	public void ShowVidoeAds(){
		if(AdsManager.Instance.ShowUnityAd()){
			Debug.Log("Bus Unlock ==> "+ index);
			// BusData only records indices 1 and 2, so an unlock of index 0 lasts only until the
			// scene reloads.
			BusData._BusInstance.unlockBus(index);
			_busDetail[index].isUnlock = true;
			BusState( index);
		}else{
			// When the ad call returns false, adPnl is shown instead, and btnOK hides it again.
			_UIAnimation.PlayPnlAnimation(adPnl,true);
		}
		
	}

	public void btnOK(){
		_UIAnimation.PlayPnlAnimation(adPnl,false);
	}




}
