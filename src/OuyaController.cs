using UnityEngine;


public enum OuyaAxis
{
    LT,
    RT,
    RX,
    RY,
    LX,
    LY
}

public enum OuyaControllerMapping
{
    /// <summary>
    /// Changing this order shifts every value below it.
    /// </summary>
    SYS,    // 0
    DPC,    // 1
	DPD,	// DPD
    DPL,    // DPL
    DPR,    // DPR
    DPU,    // DPU
    O,      // O
    U,      // U
    Y,      // Y
    A,      // A
	LT,
	RT,
	LB,
	RB
}
