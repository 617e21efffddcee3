/*
 * Starts a versus game when clicked or when player one presses Y.
 */
using UnityEngine;

public class Two_Player_Button : MonoBehaviour
{
    void Update()
    {
        if(OuyaInputManager.GetButtonDown(OuyaControllerMapping.Y, OuyaSDK.OuyaPlayer.player1))
        {
            OnClick();
        }
    }

    void OnClick()
    {
        GameBoard.Instance.NewGame(GameModes.Versus);
    }
}
