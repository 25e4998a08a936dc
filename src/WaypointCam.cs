/*
 * Fills the static waypoint list that FlyCam follows from this object's Transforms and draws each
 * waypoint as spheres in the Scene view.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour {
    public static Transform[] waypoints;
    public bool draw = true;
    public Color WaypointsColor = new Color(1, 0, 0, 1);

	void Awake () 
    {
        // GetComponentsInChildren also returns this object's own Transform, so the parent counts
        // as a waypoint.
        waypoints = gameObject.GetComponentsInChildren<Transform>();
	}

    void OnDrawGizmos()
    {
        if (draw)
        {
            waypoints = gameObject.GetComponentsInChildren<Transform>();

            foreach (Transform waypoint in waypoints)
            {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(waypoint.position, 1f);
                Gizmos.color = WaypointsColor;
                Gizmos.DrawWireSphere(waypoint.position, 6);
            }
        }
    }
}
