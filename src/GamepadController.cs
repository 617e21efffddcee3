/*
 * Reads the first controller from the Ouya SDK, with keyboard and mouse as fallbacks, once per
 * frame. Stick or D-pad input moves the hover cursor between tiles, and the confirm button places
 * on the hovered tile by calling its OnMouseDown. Other inputs reset, scroll and switch cameras on
 * GameBoard, or toggle the help and credits windows. Latch fields make sure a stick push or a held
 * A or RB button acts only once until it is released.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GamepadController : MonoBehaviour
{
    public float DeadZone = .3f;

    private bool didMove;
    private bool pressedLB;
    private bool pressedRB;
    private bool pressedA;

    /// <summary>
    /// Last value seen per button code, used by ButtonPressed to report changes.
    /// </summary>
    private Dictionary<string, bool> _buttonPressDictionary = new Dictionary<string, bool>();
    public static string DEV_ID = "YOUR_DEVELOPER_ID";

    /// <summary>
    /// Returns true only when the button's value from GetButtonDown changes to true since the last
    /// call for that code. The first call for a code returns the raw value. A value that stays true
    /// reads as false from then on.
    /// </summary>
    private bool ButtonPressed(string ButtonCode, OuyaSDK.OuyaPlayer Player = OuyaSDK.OuyaPlayer.player1)
    {
        bool pressed = OuyaInputManager.GetButtonDown(ButtonCode, Player);
        if (!_buttonPressDictionary.ContainsKey(ButtonCode))
        {
            _buttonPressDictionary.Add(ButtonCode, pressed);
            return pressed;
        }

        if (_buttonPressDictionary[ButtonCode] != pressed)
        {
            _buttonPressDictionary[ButtonCode] = pressed;
            return pressed;
        }

        return false;
    }

    /// <summary>
    /// Starts the SDK and forwards its button and axis events to OuyaInputManager. Any failure is
    /// logged and the game carries on with keyboard input only.
    /// </summary>
    private void Awake()
    {
        try
        {
            OuyaSDK.initialize(DEV_ID);

            OuyaSDK.registerInputButtonListener(new OuyaSDK.InputButtonListener<OuyaSDK.InputButtonEvent>()
            {
                onSuccess = (inputEvent) => { OuyaInputManager.HandleButtonEvent(inputEvent); },
                onFailure = (errorCode, errorMessage) => { }
            });

            OuyaSDK.registerInputAxisListener(new OuyaSDK.InputAxisListener<OuyaSDK.InputAxisEvent>()
            {
                onSuccess = (inputEvent) => { OuyaInputManager.HandleAxisEvent(inputEvent); },
                onFailure = (errorCode, errorMessage) => { }
            });
        }
        catch(Exception)
        {
            Debug.LogError("Could not initialize Ouya Controller.");
        }
    }

    /// <summary>
    /// Uses the keyboard Horizontal/Vertical axes only when both Ouya axes read exactly zero. The
    /// dead zone is applied to the length of the vector. For example, (0.2, 0.2) has a length of
    /// about 0.28, which is within 0.3 and gives zero.
    /// </summary>
    private Vector2 GetLeftStick(OuyaSDK.OuyaPlayer player, float deadZone)
    {
        Vector2 stick = Vector2.zero;

        stick = new Vector2(
            OuyaInputManager.GetAxis(OuyaAxis.LX, player),
            OuyaInputManager.GetAxis(OuyaAxis.LY, player));

        if (stick == Vector2.zero)
        {
            stick = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        }

        if (stick.magnitude <= deadZone)
        {
            stick = Vector2.zero;
        }

        return stick;
    }

    /// <summary>
    /// Falls back to the same Horizontal/Vertical axes as the left stick when the Ouya right stick
    /// reads zero.
    /// </summary>
    private Vector2 GetRightStick(OuyaSDK.OuyaPlayer player, float deadZone)
    {
        Vector2 stick = Vector2.zero;

        stick = new Vector2(
            OuyaInputManager.GetAxis(OuyaAxis.RX, player),
            OuyaInputManager.GetAxis(OuyaAxis.RY, player));

        if (stick == Vector2.zero)
        {
            stick = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        }

        if (stick.magnitude <= deadZone)
        {
            stick = Vector2.zero;
        }

        return stick;
    }

    void Update()
    {
        Vector2 leftStick = GetLeftStick(OuyaSDK.OuyaPlayer.player1, DeadZone);
        Vector2 rightStick = GetRightStick(OuyaSDK.OuyaPlayer.player1, DeadZone);

        // didMove allows one cursor step per push. It clears only after the stick returns inside
        // the dead zone, so holding the stick does not repeat the step. A diagonal push can pass
        // two of these tests and step twice in one frame.
        if (!didMove)
        {
            // Stick directions map as follows: down to East, left to North, right to South and up
            // to West.
            if (leftStick.y < -DeadZone)
            {
                MoveTileInDirection(TileDirection.East);
                didMove = true;
            }

            if (leftStick.x < -DeadZone)
            {
                MoveTileInDirection(TileDirection.North);
                didMove = true;
            }

            if (leftStick.x > DeadZone)
            {
                MoveTileInDirection(TileDirection.South);
                didMove = true;
            }

            if (leftStick.y > DeadZone)
            {
                MoveTileInDirection(TileDirection.West);
                didMove = true;
            }
        }
        else if (leftStick == Vector2.zero)
        {
            didMove = false;
        }

        // D-pad input goes through ButtonPressed, so each press steps once.
        if (ButtonPressed("DPD", OuyaSDK.OuyaPlayer.player1))
        {
            MoveTileInDirection(TileDirection.West); 
        }

        if (ButtonPressed("DPU", OuyaSDK.OuyaPlayer.player1))
        {
            MoveTileInDirection(TileDirection.East);
        }

        if (ButtonPressed("DPL", OuyaSDK.OuyaPlayer.player1))
        {
            MoveTileInDirection(TileDirection.North);
        }
        

        if (ButtonPressed("DPR", OuyaSDK.OuyaPlayer.player1))
        {
            MoveTileInDirection(TileDirection.South);
        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button0) ||
            OuyaInputManager.GetButtonDown(OuyaControllerMapping.O, OuyaSDK.OuyaPlayer.player1) ||
            Input.GetKeyDown(KeyCode.Return))
        {
            // Confirming is ignored while the end-of-game review is shown.
            if (!EndGameReview.Visible)
            {
                if (NextFighterCursor.HoveringTile)
                {
                    NextFighterCursor.HoveringTile.OnMouseDown();
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.R) ||
            Input.GetKeyDown(KeyCode.Joystick1Button9) ||
            OuyaInputManager.GetButtonDown(OuyaControllerMapping.LB, OuyaSDK.OuyaPlayer.player1))
        {
            GameBoard.Instance.ResetCamera();
        }

        // Sent every frame. When the wheel and the stick both read zero, that zero stops the
        // camera.
        GameBoard.Instance.MoveCamera(Input.GetAxis("Mouse ScrollWheel") + rightStick.y);

        if (Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.Joystick1Button3))
        {
            GameBoard.Instance.ToggleBenchCamera();
        }

        // pressedA stays set until GetButtonUp reports A, so a held button toggles the help window
        // only once.
        if (!pressedA && OuyaInputManager.GetButtonDown(OuyaControllerMapping.A, OuyaSDK.OuyaPlayer.player1))
        {
            pressedA = true;
            if(HelpWindow.Visible)
            {
                HelpWindow.Hide();
            }
            else
            {
                HelpWindow.Show();
            }
        }
        else if (pressedA && OuyaInputManager.GetButtonUp("A", OuyaSDK.OuyaPlayer.player1))
        {
            pressedA = false;
        }

        // RB uses the same press-and-release latch to toggle the credits window.
        if (!pressedRB && OuyaInputManager.GetButtonDown(OuyaControllerMapping.RB, OuyaSDK.OuyaPlayer.player1))
        {
            pressedRB = true;
            if (Credits.Visible)
            {
                Credits.Hide();
            }
            else
            {
                Credits.Show();
            }

        }
        else if (pressedRB && OuyaInputManager.GetButtonUp("RB", OuyaSDK.OuyaPlayer.player1))
        {
            pressedRB = false;
        }

    }
    
    /// <summary>
    /// Moves the hover to the neighbouring tile in the given direction. At the edge of the board
    /// there is no neighbour, and the hover stays where it is.
    /// </summary>
    private static void MoveTileInDirection(TileDirection direction)
    {
        if (NextFighterCursor.HoveringTile)
        {
            Tile previousTile = NextFighterCursor.HoveringTile.GetTileInDirection(direction);
            if (previousTile)
            {
                NextFighterCursor.SetHoverTile(previousTile);
            }
        }
    }
}
