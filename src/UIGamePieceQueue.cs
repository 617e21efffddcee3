/*
 * Displays the upcoming fighter queue either as a row of sprite copies over a background or as a
 * moves-remaining label, depending on the board's visibility mode. Refresh reads the mode and the
 * queue from GameBoard.Instance. In full-set mode it rebuilds one sprite per queued fighter,
 * cloned from the template for its type. Every list change repositions the row and resizes the
 * background, which is hidden along with the arrow when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGamePieceQueue : MonoBehaviour
{
    // This will take given integer and subsequently set the correct sprite as it updates
    // the Game Queue really only functions correctly when we have a max of 4 sprites
    // but the math works out to accomodate the hope that future maximums to the sprites
    // can be upped from 4
    public UISprite Fighter1Graphic;
    public UISprite Fighter2Graphic;
    public UISprite Fighter3Graphic;
    public UISprite Fighter4Graphic;
    public UISprite Defense1Graphic;
    public UISprite Defense2Graphic;
    public UISprite Defense3Graphic;
    public UISprite Defense4Graphic;
    public UISprite Arrow;
    public UILabel Label;
    public UISlicedSprite Background;
    
    private List<UISprite> Items = new List<UISprite>();
    public float SpriteSize = 32.0f;
    public float Padding = 3.0f;
    
	void Start ()
    {
        Clear();
	}
    
    private static string LABEL_TEXT = "{0} Moves Remaining";
	
    /// <summary>
    /// Any other visibility mode leaves the sprites and label unchanged, and ShowNone only writes
    /// the queue length.
    /// </summary>
    public void Refresh()
    {
        switch(GameBoard.Instance.NextPieceVisibility)
        {
            case GameBoard.NextPieceVisibilityModes.ShowFullSet:
                Clear();
                foreach (FighterType type in GameBoard.Instance.FighterQueue)
                {
                    AddItem(type);
                }
                break;
                
            case GameBoard.NextPieceVisibilityModes.ShowNone:
                Label.text = string.Format(LABEL_TEXT, GameBoard.Instance.FighterQueue.Length);
                break;
        }
        
    }
    
    /// <summary>
    /// Clearing first removes any previously drawn row, so switching to ShowNone leaves only the
    /// count.
    /// </summary>
    public void UpdateVisibilityMode()
    {
        Clear();
        ResizeBackground();
        Label.text = string.Empty;
        Refresh();
    }

    public void Clear()
    {
        // Destroys only the copies, from the end, and the template sprites in the Graphic fields
        // are never in Items.
        for(int i = Items.Count - 1; i >= 0; i--)
        {
            DestroyImmediate(Items[i].gameObject);
        }
        
        Items.Clear();
        RepositionSprites();
        Label.text = string.Empty;
    }

    public void AddItem(FighterType type)
    {
        // Fighter types without a template, such as None, log an error and add nothing.
        UISprite Item = GetPiecePrefab(type);
        
        if(Item == null) 
        { 
            Debug.LogError("Unable to get fighter type prefab for " + type.ToString()); 
            return;
        }

        UISprite spr = (UISprite)Instantiate(Item, Vector3.zero, Quaternion.identity);
        
        spr.gameObject.transform.parent = this.transform;
        spr.transform.localScale = Vector3.Scale(spr.transform.localScale, this.transform.lossyScale);
            
        Items.Add(spr);
        RepositionSprites();
    }
    
    private void RepositionSprites()
    {
        // Spread out the tiles horizontally
        for(int i = 0; i < Items.Count; i++)
        {
            // Item i is centred i + 0.5 sprite widths right of this transform, scaled by its world
            // X scale. With SpriteSize 32 and scale 1, item 2 sits 80 units right.
            Vector3 newPosition = new Vector3(this.transform.position.x + (i * SpriteSize * this.transform.lossyScale.x) + ((SpriteSize/2) * this.transform.lossyScale.x),
                                this.transform.position.y,
                                this.transform.position.z);
            Items[i].transform.position = newPosition;
        }
        
        ResizeBackground();
    }
    
    private void ResizeBackground()
    {
        // The background spans every item plus padding on both sides. With the defaults of 32 and
        // 3, four items give 134 by 38.
        Background.transform.localScale = new Vector3(Items.Count * SpriteSize + Padding * 2, SpriteSize + Padding * 2, 1.0f);
        Background.gameObject.SetActiveRecursively(Items.Count > 0);
        Arrow.gameObject.SetActiveRecursively(Items.Count > 0);
    }

    // This could grow unweildy as we add more GameObjects to the game.
    private UISprite GetPiecePrefab(FighterType piece)
    {
        switch(piece) {
            case FighterType.Defense1:
                return Defense1Graphic;
            case FighterType.Defense2:
                return Defense2Graphic;
            case FighterType.Defense3:
                return Defense3Graphic;
            case FighterType.Defense4:
                return Defense4Graphic;
            case FighterType.Offense1:
                return Fighter1Graphic;
            case FighterType.Offense2:
                return Fighter2Graphic;
            case FighterType.Offense3:
                return Fighter3Graphic;
            case FighterType.Offense4:
                return Fighter4Graphic;
        }
        
        return null;
    }
}
