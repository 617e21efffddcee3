using UnityEngine;

public class PlayButton : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Gamepad button 0 or Return acts like a click and opens hat selection.
		if(Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Return))
		{
			OnPress(true);
		}
	}
	void OnPress(bool isPressed)
	{
		if(isPressed)
			Application.LoadLevel("HatSelection");
	}
}
