/*
 * Makes a group of tiles fall away. Drop schedules two Timer callbacks on this component. The
 * first sets isDropping and disables every child's collider. The second, scheduled with 3,
 * deactivates the whole group.
 */
using UnityEngine;

public class DropTiles : MonoBehaviour {

    bool isDropping;
    public float dropSpeed = 22f;
    public void Drop()
    {
        if (isDropping) return ;
        Timer.Schedule(this, 0, () =>
        {
            isDropping = true;
            foreach (Transform child in transform)
            {
                child.GetComponent<Collider>().enabled = false;
            }
        });
		Timer.Schedule(this, 3, () =>
        {
            gameObject.SetActive (false);
        });
    }

    void Update()
    {
        if (isDropping)
        {
            // While dropping, the group sinks dropSpeed units per second, so the default of 22 is
            // about 66 units over the 3 seconds before it is hidden.
            transform.position -= Vector3.up * Time.deltaTime * dropSpeed;
        }
    }
}
