using UnityEngine;
using System;

//******************************************************************************
// Enum to represent the two players of the game
//******************************************************************************
public enum Players : int
{
    /// <summary>
    /// Right is 0, so an unset Players value means the right player.
    /// </summary>
    Right,
    Left
}
