// Stand-in for the OUYA SDK's controller input: listeners for button and stick events, and the
// input manager that keeps each player's buttons and sticks. The host presses buttons and moves
// sticks through PressButton and MoveStick, which raise the events to the registered listeners.
using System;
using System.Collections.Generic;

public static class OuyaSDK
{
	public enum OuyaPlayer
	{
		none,
		player1,
		player2,
		player3,
		player4
	}

	public class InputButtonEvent
	{
		public OuyaPlayer Player;
		public string Button;
		public bool Down;
	}

	public class InputAxisEvent
	{
		public OuyaPlayer Player;
		public string Axis;
		public float Value;
	}

	public class InputButtonListener<T>
	{
		public Action<T> onSuccess;
		public Action<int, string> onFailure;
	}

	public class InputAxisListener<T>
	{
		public Action<T> onSuccess;
		public Action<int, string> onFailure;
	}

	static readonly List<InputButtonListener<InputButtonEvent>> buttonListeners = new List<InputButtonListener<InputButtonEvent>>();
	static readonly List<InputAxisListener<InputAxisEvent>> axisListeners = new List<InputAxisListener<InputAxisEvent>>();

	public static void initialize(string developerId)
	{
	}

	public static void registerInputButtonListener(InputButtonListener<InputButtonEvent> listener)
	{
		buttonListeners.Add(listener);
	}

	public static void registerInputAxisListener(InputAxisListener<InputAxisEvent> listener)
	{
		axisListeners.Add(listener);
	}

	/// <summary>
	/// For the host: presses (down) or releases a button on a player's controller.
	/// </summary>
	public static void PressButton(OuyaPlayer player, string button, bool down)
	{
		var inputEvent = new InputButtonEvent { Player = player, Button = button, Down = down };
		buttonListeners.ForEach(listener => listener.onSuccess(inputEvent));
	}

	/// <summary>
	/// For the host: moves a stick axis (LX, LY, RX, RY) of a player's controller.
	/// </summary>
	public static void MoveStick(OuyaPlayer player, string axis, float value)
	{
		var inputEvent = new InputAxisEvent { Player = player, Axis = axis, Value = value };
		axisListeners.ForEach(listener => listener.onSuccess(inputEvent));
	}
}

/// <summary>
/// Each player's controller state as the SDK's events leave it. Buttons go by name; the game's
/// OuyaControllerMapping and OuyaAxis values go by their names too.
/// </summary>
public static class OuyaInputManager
{
	static readonly HashSet<string> held = new HashSet<string>();
	static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

	public static void HandleButtonEvent(OuyaSDK.InputButtonEvent inputEvent)
	{
		if (inputEvent.Down)
			held.Add(inputEvent.Player + "/" + inputEvent.Button);
		else
			held.Remove(inputEvent.Player + "/" + inputEvent.Button);
	}

	public static void HandleAxisEvent(OuyaSDK.InputAxisEvent inputEvent)
	{
		axes[inputEvent.Player + "/" + inputEvent.Axis] = inputEvent.Value;
	}

	/// <summary>
	/// True while the button is held.
	/// </summary>
	public static bool GetButtonDown(string button, OuyaSDK.OuyaPlayer player)
	{
		return held.Contains(player + "/" + button);
	}

	public static bool GetButtonDown(Enum button, OuyaSDK.OuyaPlayer player)
	{
		return GetButtonDown(button.ToString(), player);
	}

	public static bool GetButtonUp(string button, OuyaSDK.OuyaPlayer player)
	{
		return !GetButtonDown(button, player);
	}

	public static float GetAxis(Enum axis, OuyaSDK.OuyaPlayer player)
	{
		float value;
		axes.TryGetValue(player + "/" + axis, out value);
		return value;
	}
}
