/*
 * Forwards a pointer press on this line to the settings panel, which selects this object.
 */
using UnityEngine;
using DG.Tweening;

public class _PanelCurveObjectSettingLine_S : MonoBehaviour {
	public GameObject gmePanelCurveObjectSetting; // panel 최상위

	void Start(){
	}
	void Update(){
	}

	public void OnPointDown(){
		// The assigned panel must carry _PanelCurveObjectSetting_S for this call to succeed.
		gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().SelectGme(gameObject);
	}
	

}
