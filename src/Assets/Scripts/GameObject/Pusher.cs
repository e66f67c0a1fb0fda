/*
 * A tile that, when Push is called, rises by pushHeight and returns over pushTime, playing a push
 * sound.
 */
using UnityEngine;

public class Pusher : Tile
{
    public float pushHeight;
    public float pushTime;
    public void Push()
    {
        // The path is built from the position at call time, so the tile ends where it started.
        var path = new Vector3[] { transform.position + Vector3.up * pushHeight, transform.position };
		iTween.MoveTo (gameObject, iTween.Hash ("path", path, "time", pushTime));

        Sound.instance.Play(Sound.Others.Push);
    }
}
