/*
 * Selects versus or single-player play when a new game starts.
 */
using UnityEngine;

public enum GameModes
{
    Versus,
    SinglePlayer
}
