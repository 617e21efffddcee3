/*
 * Marks a tile as either open or a wall.
 */
using UnityEngine;

public enum TileType
{
    Open,
    Wall
}
