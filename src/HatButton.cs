/*
 * UI button that, on press, passes its configured hat type to the HatManager singleton for storing
 * in the next hat slot.
 */
using UnityEngine;

public class HatButton : MonoBehaviour {
	public HatType type;
	
	void OnPress(bool isPressed)
	{
		if(isPressed){
			HatManager.Instance.ApplyHat(type);
		}
	}
}
