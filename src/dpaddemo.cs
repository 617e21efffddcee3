/*
 * Controller input demo. Awake initialises the Ouya SDK and routes its button and axis events into
 * OuyaInputManager. Each frame Update polls the four D-pad buttons for player 1 and, on a fresh
 * press, bumps a counter and shows the button name and player on two labels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class dpaddemo : MonoBehaviour {
	public UILabel LabelCounter;
	public UILabel LabelButton;
	int Counter;
	Dictionary<string, bool> _buttonPressDictionary = new Dictionary<string, bool>();
	static string DEV_ID = "00000000-0000-0000-0000-000000000000";
	
	void Awake()
	{
		// An exception during setup is only logged; the component keeps running and its polling
		// sees no input.
		try
		{
			OuyaSDK.initialize(DEV_ID);
			
			OuyaSDK.registerInputButtonListener(new OuyaSDK.InputButtonListener<OuyaSDK.InputButtonEvent>()
			{
				onSuccess = (OuyaSDK.InputButtonEvent inputEvent) => {
					OuyaInputManager.HandleButtonEvent(inputEvent);
				},
				onFailure = (int errorCode, string errorMessage) => { }
			});
			
			OuyaSDK.registerInputAxisListener(new OuyaSDK.InputAxisListener<OuyaSDK.InputAxisEvent>()
			{
				onSuccess = (OuyaSDK.InputAxisEvent inputEvent) => {
					OuyaInputManager.HandleAxisEvent(inputEvent);
				},
				onFailure = (int errorCode, string errorMessage) => { }
			});
		}
		catch (Exception)
		{
			Debug.LogError("Could not initialize Ouya Controller.");
		}
	}
	
	/// <summary>
	/// Reports true only when a button is newly down: it compares the current state with the one
	/// saved from the previous call for that code.
	/// </summary>
	bool ButtonPressed(string ButtonCode, OuyaSDK.OuyaPlayer Player = OuyaSDK.OuyaPlayer.player1)
	{
		bool isDown = OuyaInputManager.GetButtonDown(ButtonCode, Player);
		
		// The first query of a code has no earlier state, so it returns whatever the button
		// currently is.
		if (!_buttonPressDictionary.ContainsKey(ButtonCode))
		{
			_buttonPressDictionary.Add(ButtonCode, isDown);
			return isDown;
		}
		
		// Example: states down, down, up, down on successive frames return true, false, false,
		// true.
		if (_buttonPressDictionary[ButtonCode] != isDown)
		{
			_buttonPressDictionary[ButtonCode] = isDown;
			return isDown;
		}
		
		return false;
	}
	
	void Update()
	{
		if (ButtonPressed("DPD"))
			ButtonDown("Down", OuyaSDK.OuyaPlayer.player1);
		
		if (ButtonPressed("DPU"))
			ButtonDown("Up", OuyaSDK.OuyaPlayer.player1);
		
		if (ButtonPressed("DPL"))
			ButtonDown("Left", OuyaSDK.OuyaPlayer.player1);
		
		if (ButtonPressed("DPR"))
			ButtonDown("Right", OuyaSDK.OuyaPlayer.player1);
	}
	
	/// <summary>
	/// Counter grows once per detected press across all four directions.
	/// </summary>
	void ButtonDown(string ButtonCode, OuyaSDK.OuyaPlayer player)
	{
		Counter++;
		LabelCounter.text = Counter.ToString();
		LabelButton.text = ButtonCode + " " + player.ToString();
	}
}
