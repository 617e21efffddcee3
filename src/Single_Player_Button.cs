/*
 * Starts a single-player game when clicked or when player one presses U.
 */
using UnityEngine;

public class Single_Player_Button : MonoBehaviour
{
    void Update()
    {
        if(OuyaInputManager.GetButtonDown(OuyaControllerMapping.U, OuyaSDK.OuyaPlayer.player1))
        {
            OnClick();
        }
    }

	void OnClick()
    {
        GameBoard.Instance.NewGame(GameModes.SinglePlayer);
    }
}
