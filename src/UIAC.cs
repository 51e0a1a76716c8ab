using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bus selection UI: the selected bus's figures on three bars, and its panels.
/// </summary>
public class UIAC : MonoBehaviour {

	public Image accelerationBar;
	public Image speedBar;
	public Image brakeBar;

	public void SetDetail(float acceleration, float speed, float brake){
		accelerationBar.fillAmount = acceleration;
		speedBar.fillAmount = speed;
		brakeBar.fillAmount = brake;
	}

	public void PlayPnlAnimation(GameObject panel, bool open){
		panel.SetActive(open);
	}
}
