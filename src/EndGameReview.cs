/*
 * Shows and hides an end-of-game panel by switching its child objects on or off together. After a
 * fixed delay it loads the XPTester scene, unless the panel was hidden first. Start registers the
 * single static Instance and collects the children, and the static Show and Hide methods do
 * nothing until then. Show sets the winner text, awards a random XP bonus and starts the delayed
 * load. Hide lets a new game cancel that load.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class EndGameReview : MonoBehaviour
{
    #region Instance 
    public static EndGameReview Instance;
    #endregion
    
    private static string WIN_TITLE_LEFT_PLAYER = "Left Player Wins!";
    private static string WIN_TITLE_RIGHT_PLAYER = "Right Player Wins!";
    private const float REVIEW_SECONDS = 5f;
    
    public static bool Visible { // read-only
        get; private set;
    }
    
    private List<GameObject> Children;
    
    public UILabel Title;
    public UILabel Taunt;
    public UILabel Button_SinglePlayer;
    public UILabel Button_Versus;
    
    public void OkButton_Click()
    {
        GameBoard.Instance.NewGame();
    }
    
    /// <summary>
    /// Random.Range with integer bounds excludes the maximum, so any index from 0 to Length - 1 can
    /// be picked, and an empty array throws.
    /// </summary>
    public static string SelectRandomString(string[] stringArray)
    {
        return stringArray[UnityEngine.Random.Range(0, stringArray.Length)];
    }
    
    public static void Show(Players winner)
    {
        if(!Instance)
        {
            return;
        }
        
        if(!Visible) 
        {
            Instance.Title.text = winner == Players.Right ? WIN_TITLE_RIGHT_PLAYER : WIN_TITLE_LEFT_PLAYER;
            Instance.Taunt.text = winner == Players.Right ? "Right player wins! Play some more..." : "Left player wins! Play again!";
            
            Visible = true;
            Instance.Children.ForEach((c) => c.SetActiveRecursively(true));

            // Integer Random.Range excludes its upper bound, so the bonus is 45 to 64 XP.
            PlayerData.Instance.XP += UnityEngine.Random.Range(45, 65);
            
            
            // The review stays on screen for REVIEW_SECONDS before the XP screen loads.
            Instance.StartCoroutine(LoadXPTesterAsync());
        }
    }
    
    private static System.Collections.IEnumerator LoadXPTesterAsync()
    {
        yield return new WaitForSeconds(REVIEW_SECONDS);
        // A new game started from the review hides it, and the game goes on instead.
        if(Visible)
        {
            Application.LoadLevel("XPTester");
        }
    }
    
    public static void Hide()
    {
        if(!Instance)
        {
            return;
        }
        
        if(Visible)
        {
            Visible = false;
            Instance.Children.ForEach((c) => c.SetActiveRecursively(false));
        }
    }
    
	void Start()
    {
        Instance = this;
        
        RefreshChildrenList();
        
        // Visible starts true because the children begin active in the scene, so a later Show does
        // nothing until Hide has run.
        Visible = true;
	}
    
    private void RefreshChildrenList()
    {
        Children = new List<GameObject>();
        if(this.transform)
        {
            // Enumerate all the children and get their objects
            // so we can hide them.
            foreach(Transform child in this.transform)
            {
                if(child == this.transform)
                {
                    continue;
                }
                
                Children.Add(child.gameObject);
            }
        }
    }
    
    void OnDestroy() 
    {
        Instance = null;   
    }
}
