/*
 * Lists four straight, then four diagonal, neighbor directions between tiles.
 */
using UnityEngine;

public enum TileDirection
{
    North, East, South, West,
    NorthEast, SouthEast, SouthWest, NorthWest
}
