using UnityEngine;

//******************************************************************************
// Enumerates the types of fighters that can be added to the board.
//******************************************************************************
public enum FighterType
{
    None,
    
    Offense1,
    Offense2,
    Offense3,
    Offense4,
    
    /// <summary>
    /// The offense and defense values are kept apart. Defense starts at 11, so saved or serialized
    /// values depend on these numbers.
    /// </summary>
    Defense1 = 11,
    Defense2,
    Defense3,
    Defense4
}
