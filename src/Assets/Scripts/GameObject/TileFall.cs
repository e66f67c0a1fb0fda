/*
 * When the ball lands on it, the tile waits 0.2 s, then disables its own collider, or failing that
 * its children's colliders, stops their Tire components and starts sinking. Update lowers it by
 * fallSpeed per second while falling. Two seconds after the call it is deactivated.
 */
using DG.Tweening;
using UnityEngine;

public class TileFall : Tile {
    public float fallSpeed;
    bool isFalling;

    public void Fall()
    {
        if (isFalling) return;
        Timer.Schedule(this, 0.2f, () =>
        {
            isFalling = true;
            var coll = GetComponent<Collider>();
            // A tile with no collider of its own is treated as a group, and each child's collider
            // and each "Collider" child's collider are switched off instead.
            if(coll != null)
            {
                coll.enabled = false;
            }
            else
            {
                
                foreach(Transform child in transform)
                {
                    var childColl = child.GetComponent<Collider>();

                    if(childColl != null) childColl.enabled = false;

                    var tire = child.GetComponent<Tire>();

                    if(tire != null) tire.Stop();

                    var childCollider = child.FindChild("Collider");
                    if(childCollider != null)
                    {
                        childCollider.GetComponent<Collider>().enabled = false;
                    }
                }
            }
        });
        // This timer starts at the call, so the tile sinks for about 1.8 s before it disappears.
        Timer.Schedule(this, 2, () =>
        {
            gameObject.SetActive(false);
        });
    }

    void Update()
    {
        if (isFalling)
        {
            transform.position -= Vector3.up * Time.deltaTime * fallSpeed;
        }
    }
}
