/*
 * Tile subtype with a public Drop method and an Update, both with no body, so it behaves like a
 * plain Tile.
 */
using UnityEngine;
using DG.Tweening;

public class TileDrop : Tile
{
    public void Drop()
    {
		
    }

    void Update()
    {
    }
}
