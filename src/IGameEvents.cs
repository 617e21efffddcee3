using UnityEngine;

//******************************************************************************
// Defines events that can be triggered from the game board, into the
// game controller. Decouples the actual game play from the controller,
// which should simply honor and direct game play changes rather than
// direct it.
//******************************************************************************
public interface IGameEvents
{
    //**************************************************************************
    // Invoked when a new game is set up. If the board was partially setup,
    // for some reason (some pieces added), those pieces would not result 
    // in an invocation to this method.
    //**************************************************************************
    void OnNewGame();
    
    //**************************************************************************
    // Invoked when one player has been eliminated and its time to finalize
    // game score.
    //**************************************************************************
    void OnGameOver();
    
    //**************************************************************************
    // Invoked when a player is allowed to place a piece to the board. Note that
    // a player may not be allowed multiple pieces in one turn.
    //**************************************************************************
    void PlayerMoveBegin(Players CurrentPlayer);
    
    //**************************************************************************
    // Invoked when a player has completed its turn to place a piece. This does
    // not mean that the attacks or defenses of neighboring pieces has probably
    // begun
    //**************************************************************************
    void PlayerMoveEnd(Players CurrentPlayer);
    
    //**************************************************************************
    // Invoked when a AttackProcess is invoked. Note that a attack process
    // may not result in any actual actions, but the process should begin.
    //**************************************************************************
    void AttackBegin(Players AttackingPlayer);
    
    //**************************************************************************
    // Invoked when the attack process has culminated. However, another 
    // AttackBegin may be invoked soon afterward, or its the other players turn.
    // Either way, expect someone to either placePiece or start a new attack
    //**************************************************************************
    void AttackEnd(Players AttackingPlayer);
}
