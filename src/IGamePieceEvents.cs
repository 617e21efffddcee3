using UnityEngine;

//******************************************************************************
// Defines events that can be triggere from a GamePiece into the GameBoard, so
// the GameBoard can trigger additional attacks or eliminations, if need be.
// Decouples the GamePiece from the GameBoard so the GamePiece can be more of
// an independent unit.
//******************************************************************************
public interface IGamePieceEvents
{
    //**************************************************************************
    // Invoked when the game piece has been successfully placed to a tile (e.g.
    // no other game piece already occupied the tile, or the current player
    // may not place a new piece yet, etc).
    //**************************************************************************
    void OnPlacement();
    
    //**************************************************************************
    // Invoked AFTER a game piece has attacked another game piece (its neighbor).
    // The amount is the amount of damage dealt (so that animations can be
    // appropriately skewed). Note that this does not necessarily mean the
    // neighboring GamePieces damage has also been applied.
    //**************************************************************************
    void OnAttack(int amount);
    
    //**************************************************************************
    // Invoked when this GamePiece has been attacked by a neighboring GamePiece
    // and, as a result, has taken damage. Note that this does not necessarily
    // mean that this GamePiece has also been eliminiated.
    //**************************************************************************
    void OnDamaged(int amount);
    
    //**************************************************************************
    // Invoked when this GamePiece has been killed and is no longer valuable.
    //**************************************************************************
    void OnDeath();
    
    //**************************************************************************
    // Invoked when this GamePiece has been created from a merging of multiple
    // other GamePieces.
    //**************************************************************************
    void OnMerge();
}
