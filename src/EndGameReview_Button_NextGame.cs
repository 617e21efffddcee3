using UnityEngine;

public class EndGameReview_Button_NextGame : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
    void OnClick()
    {
        // This starts a new game without passing a mode.
        GameBoard.Instance.NewGame();
    }
}
