using UnityEngine;

public class StartGameButton : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// Gamepad button 0 or Return stands in for the NGUI press, so both inputs share one path.
		if(Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.Return))
		{
			OnPress(true);
		}
	}
	void OnPress(bool isPressed)
	{
		if(isPressed)
			Application.LoadLevel("scene");
	}
}
