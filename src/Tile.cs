using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class Tile : MonoBehaviour
{
    //***************************************************************************
    // Indicates the X and Y position of this tile within the Board
    // coordinate system.
    //***************************************************************************
    public int X {get; private set;}
    public int Y {get; private set;}
    
    //***************************************************************************
    // Store the fighter, if any, currently assigned to this tile.
    //***************************************************************************
    public FighterBase Fighter {get; private set;}
    
    //***************************************************************************
    // Provides a way to get set the material of this tile to one of two colors.
    //***************************************************************************
    public MeshRenderer mesh;

    //***************************************************************************
    // Stores references to the GameObject that display the health of the placed
    // piece.
    //***************************************************************************
    public Transform health;
    public Transform healthExtra;
    
    //***************************************************************************
    // Sets who "owns" this tile - which player gets to place game pieces here.
    //***************************************************************************
    public Players Owner;
    
    private const float HEALTH_MAX_SCALE = 0.95f;
    
    //***************************************************************************
    // Clears the fighter at this tile. If destroyFighter is set to false,
    // the fighter will no longer be tracked by this tile, but the actual
    // game object for the fighter is NOT destroyed. This can be used to move
    // the fighter to an adjacent area instead of simply destroying it.
    //***************************************************************************
    public void ClearFighter(bool destroyFighter)
    {
        // With destroyFighter false the reference is dropped but the object stays in the scene, so
        // the caller then owns that fighter.
        if (Fighter && destroyFighter)
        {
            GameObject.DestroyImmediate(Fighter.gameObject);
        }
        
        Fighter = null;
        // Refreshing after the reference is cleared drives the percent to zero, which hides both
        // health bars.
        UpdateHealthIndicator();
    }
    
    public void SetXY(int x, int y)
    {
        X = x;
        Y = y;
    }
    
    public void UpdateHealthIndicator()
    {
        float healthPercent = 0.0f;
        
        // The tile may not have a fighter on it.
        if (Fighter)
        {
            // Healing/damaging may let the health exceed the expected default
            // max health. This prevents a divide by zero error.
            healthPercent = Fighter.DefaultHealth == 0 ? 0 : (float)((float)Fighter.Health / (float)Fighter.DefaultHealth);
        }
        
        // Health of zero or less, or no fighter at all, hides both bars.
        if(healthPercent <= 0.0f)
        {
            // zero health (or no fighter)
            health.gameObject.SetActiveRecursively(false);
            healthExtra.gameObject.SetActiveRecursively(false);
        }
        else if(healthPercent <= 1.0f)
        {
            // <= 100% health
            health.gameObject.SetActiveRecursively(true);
            healthExtra.gameObject.SetActiveRecursively(false);
            // At 100% or below only the primary bar shows, scaled in proportion: 50% health gives
            // a depth of 0.5 * 0.95 = 0.475.
            health.localScale = GetHealthScale(healthPercent);
        }
        else if(healthPercent < 2.0f)
        {
            // <= 200% health
            health.gameObject.SetActiveRecursively(true);
            healthExtra.gameObject.SetActiveRecursively(true);
            health.localScale = GetHealthScale(1.0f);
            // Between 100% and 200% the primary bar is full and the extra bar shows the surplus:
            // 150% gives an extra depth of 0.5 * 0.95.
            healthExtra.localScale = GetHealthScale(healthPercent - 1.0f);
        }
        else
        {
            // > 200% health
            // Such piece are so powerful that we don't want the player to
            // understand any numbers associated with them.
            health.gameObject.SetActiveRecursively(false);
            healthExtra.gameObject.SetActiveRecursively(true);
            health.localScale = GetHealthScale(1.0f);
            healthExtra.localScale = GetHealthScale(1.0f);
        }
    }
    
    private Vector3 GetHealthScale(float healthPercent)
    {
        // X stays fixed, Y is kept thin, and only Z grows with health; HEALTH_MAX_SCALE caps a
        // full bar at 0.95.
        return new Vector3(HEALTH_MAX_SCALE, 0.01f, (float)healthPercent * HEALTH_MAX_SCALE);
    }
    
    /// <summary>
    /// North is +Y and East is +X. Returns whatever GameBoard.GetTile gives for the neighbouring
    /// cell.
    /// </summary>
    public Tile GetTileInDirection(TileDirection direction)
    {
        switch(direction)
        {
            case TileDirection.North:
                return GameBoard.GetTile(X, Y + 1);
                
            case TileDirection.East:
                return GameBoard.GetTile(X + 1, Y);
                
            case TileDirection.South:
                return GameBoard.GetTile(X, Y - 1);
                
            case TileDirection.West:
                return GameBoard.GetTile(X - 1, Y);
                
            case TileDirection.NorthEast:
                return GameBoard.GetTile(X + 1, Y + 1);
                
            case TileDirection.SouthEast:
                return GameBoard.GetTile(X + 1, Y - 1);
                
            case TileDirection.SouthWest:
                return GameBoard.GetTile(X - 1, Y - 1);
                
            case TileDirection.NorthWest:
                return GameBoard.GetTile(X - 1, Y + 1);
        }
        
        // This is reached only for a value outside the eight directions.
        return null;
    }

    public void SetTileType(Players owner)
    {
        Owner = owner;
        
        // Materials come from the board instance, so without one only Owner is set and the look is
        // unchanged.
        if(GameBoard.Instance)
        {
            if(mesh == null)
            {
                mesh = GetComponent<MeshRenderer>();
            }
            
            switch(owner)
            {
                case Players.Right:
                    mesh.material = GameBoard.Instance.BlackTileMaterial;
                    break;
                    
                case Players.Left:
                    mesh.material = GameBoard.Instance.WhiteTileMaterial;
                    break;
            }
        }
    }
    
    //***************************************************************************
    // Indicates whether or not a new game piece can be placed here. The attempt
    // may actually be blocked, still, by the game board if the current player
    // doesn't own this tile.
    //***************************************************************************
    public bool CanPlace
    {
        get
        {
            // A tile accepts a placement only when it is empty, input is not blocked and the tile
            // belongs to the player whose turn it is.
            return ( !Fighter && 
                     !(GameBoard.Instance.BlockInput) &&
                     Owner == GameBoard.Instance.CurrentPlayer );
        }
    }
    
    public void OnMouseOver()
    {
        if(NextFighterCursor.HoveringTile != this)
        {
            NextFighterCursor.SetHoverTile(this);
        }
        
        // Details appear only for an occupied tile that the player cannot place on.
        if(!CanPlace && Fighter)
        {
            UIFighterInformation.Show(Fighter);   
        }
        else
        {
            UIFighterInformation.Hide();
        }
    }
    
	//***************************************************************************
    // Try to place a game piece on this tile (assumes that Tile.OnMouseOver
    // has already been invoked will with the last known position). If a 
    // GamePiece cannot be placed, this will fail. If not,
    // a new GamePiece is assigned to this tile, which will update the game
    // board, and the move is recorded.
    //***************************************************************************
    public void OnMouseDown()
    {
        // The health indicator and RecordPlacement run only after a placement succeeds.
        if(PlaceFighter(false)) 
        {
            UpdateHealthIndicator();
            GameBoard.Instance.RecordPlacement();
        }
    }
	
	//***************************************************************************
    // Attempts to set the fighter at this locking. Returns true, if the game
    // piece has been successfully placed here. False, otherwise.
    //***************************************************************************
	public bool PlaceFighter(bool forcePlacement, FighterType? type = null, int? health = null)
	{
        // forcePlacement skips the CanPlace check. Merging relies on this to put the merged piece
        // back on an occupied tile.
        if (!CanPlace && !forcePlacement)
        {
            return false;
        }
        
        // Any existing fighter is destroyed before a new one is created.
        ClearFighter(true);
        
        if(type == null || !type.HasValue)
        {
            // With no explicit type, the next piece is taken from the queue, so a player click
            // uses up one queued piece.
            type = GameBoard.Instance.DequeueNextFighter();
        }
        
        FighterBase prefab = GameBoard.GetFighterPrefab(type.Value);
        if(!prefab)
        {
            // If no prefab exists, the old fighter has already been destroyed and the tile stays
            // empty.
            return false;
        }
        
        Quaternion rotation = Quaternion.identity;
        // Right-side pieces are turned 180 degrees about Y so that they face the opponent.
        rotation.SetEulerRotation(0.0f, Owner == Players.Right ? Mathf.PI : 0.0f, 0.0f);
        
        Fighter = GameObject.Instantiate(prefab, this.transform.position, rotation) as FighterBase;
        Fighter.RegisterTile(this);
        
        if(health != null && health.HasValue)
        {
            // An explicit health value replaces the prefab default; merging passes in the combined
            // health here.
            Fighter.Health = health.Value;
        }
        
        // The merge check comes after the fighter is registered because the matching reads this
        // tile's Fighter.Type.
        MergeIfPossible();
        
        OnMouseOver();
        
        // Does this piece cause any merging? We may have just added a piece
        // that adds health or tougher enemies to the board.
        
        return true;
	}
    
    //**********************************************************************************
    // Attempts to merge adjacent tiles into a more compact space, maintaining
    // the overall strength of the player's pieces. If the number of matched
    // tiles is too low to merge, this method returns false. If the merge is
    // successful, this method returns true.
    //**********************************************************************************
    private bool MergeIfPossible()
    {
        // This tile is always mergedTiles[0]. It keeps the merged result, and the other matched
        // tiles are cleared.
        List<Tile> mergedTiles = new List<Tile>();
        mergedTiles.Add(this);
        
        switch(GameBoard.Instance.MergingType)
        {
            case GameBoard.MergeType.Cluster8:
                // Cluster8 floods through all eight neighbours. The result holds every connected
                // same-type, same-owner piece, with this tile first.
                mergedTiles = GetMatchingCluster(mergedTiles, false);
                break;
                
            case GameBoard.MergeType.Cluster4:
                mergedTiles = GetMatchingCluster(mergedTiles, true);
                break;
                
            case GameBoard.MergeType.Directional:
                var directions = Enum.GetValues(typeof(TileDirection)) as TileDirection[];
                foreach(var direction in directions)
                {
                    // Directional mode collects unbroken straight runs going outward in all eight
                    // directions from this tile.
                    GetMatchedTilesInDirection(direction, mergedTiles);
                }
                break;
        }
        
        // Three or more tiles have to be matched before we merge them.
        if (mergedTiles.Count < 3)
        {
            return false;
        }
        
        // Calculate the cumulation health of all the fighters being merged,
        int cummulativeHealth = 0;
        switch(GameBoard.Instance.HealthMergeMode)
        {
            case GameBoard.HealthMergeModes.MergeActual:
                mergedTiles.ForEach((tile) => cummulativeHealth += tile.Fighter.Health);
                break;

            case GameBoard.HealthMergeModes.MergeDefaultHealth:
                mergedTiles.ForEach((tile) => cummulativeHealth += tile.Fighter.DefaultHealth);
                break;

            case GameBoard.HealthMergeModes.MergeDefaultAndExtra:
                // This mode counts each piece as the larger of its current and default health, so
                // damaged pieces still add their full default.
                mergedTiles.ForEach((tile) => cummulativeHealth += (tile.Fighter.DefaultHealth) > (tile.Fighter.Health) ? tile.Fighter.DefaultHealth : tile.Fighter.Health);
                break;
        }
        
        // The loop starts at 1 so that this tile's own fighter is not cleared.
        for(int i = 1; i < mergedTiles.Count; i++)
        {
            mergedTiles[i].ClearFighter(true);
        }
        
        // The merged piece inherits the summed health. PlaceFighter calls MergeIfPossible again,
        // so merges can chain.
        PlaceFighter(true, Fighter.MergeType, cummulativeHealth);
        return true;
    }
    
    /// <summary>
    /// This is a breadth-first flood fill from this tile. The tiles argument is ignored and a new
    /// list is returned, with this tile first.
    /// </summary>
    List<Tile> GetMatchingCluster(List<Tile> tiles, bool useNsewOnly)
    {
        var forSureList = new List<Tile>();
        var checkNeigborList = new Queue<Tile>();
        forSureList.Add(this);

        var neighbors = GetMatchedAdjacentTiles(useNsewOnly);

        neighbors.ForEach((tile) => {
            forSureList.Add(tile);
            checkNeigborList.Enqueue(tile);
        });

        while (checkNeigborList.Count > 0)
        {

            var checkTile = checkNeigborList.Dequeue();
            neighbors = checkTile.GetMatchedAdjacentTiles(useNsewOnly);

            neighbors.ForEach((tile) => {
                // The visited check stops the search from cycling between neighbours that match
                // each other.
                if (!forSureList.Contains(tile))
                {
                	
                    forSureList.Add(tile);
                    checkNeigborList.Enqueue(tile);
                }
            });
        }
        tiles = forSureList;
        return tiles;
    }
    

    /// <summary>
    /// This appends tiles to tileList and stops at the first tile that has a different owner, no
    /// fighter, a different type, or lies off the board.
    /// </summary>
    public void GetMatchedTilesInDirection(TileDirection direction, List<Tile> tileList)
    {
        Tile checkTile = GetTileInDirection(direction);

        while (checkTile != null)
        {
            if (checkTile.Owner == this.Owner && 
                checkTile.Fighter &&
                checkTile.Fighter.Type == Fighter.Type)
            {
                tileList.Add(checkTile);
                checkTile = checkTile.GetTileInDirection(direction);
            }
            else
            {
                checkTile = null;
            }
        }

        

    }

    /// <summary>
    /// This method reads Fighter.Type, so this tile must hold a fighter when it is called.
    /// </summary>
    public List<Tile> GetMatchedAdjacentTiles(bool useNsewOnly = false)
    {
        List<Tile> tileList = new List<Tile>();

        var directions = Enum.GetValues(typeof(TileDirection)) as TileDirection[];
        foreach(var direction in directions)
        {
            if (useNsewOnly &&
                    (
                        (direction != TileDirection.North) &&
                        (direction != TileDirection.East) &&
                        (direction != TileDirection.South) &&
                        (direction != TileDirection.West)
                    )
                )
            {
                continue;
            }
            
            var checkTile = GetTileInDirection(direction);
            if (checkTile && 
                checkTile.Fighter && 
                checkTile.Fighter.Type == Fighter.Type && 
                checkTile.Owner == Owner)
            {
                tileList.Add(checkTile);
            }
        }

        return tileList;
    }

    /// <summary>
    /// This returns the first placeable neighbour, tried in TileDirection order. If there is none,
    /// it returns the board's default tile.
    /// </summary>
    public Tile GetNearestOpenTile()
    {
        Tile checkTile = null;

        var directions = Enum.GetValues(typeof(TileDirection));
        foreach (TileDirection direction in directions)
        {
            checkTile = GetTileInDirection(direction);
            if (!checkTile)
            {
                continue;
            }
            else
            {
                if (!checkTile.CanPlace)
                {
                    checkTile = null;
                }
            }

            if (checkTile)
            {
                break;
            }
        }

        if (!checkTile)
        {
            // No matches, just return the default
            // spawn point on the map.
            checkTile = GameBoard.Instance.GetDefaultTile();
        }

        return checkTile;
    }

    void	Start ()
    {
        // Reapplying the Inspector owner sets the matching material when the scene starts.
        SetTileType(Owner);
        UpdateHealthIndicator();
	}
}
