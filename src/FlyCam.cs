/*
 * Steers this object through WaypointCam.waypoints in a loop: it eases its rotation toward the
 * current waypoint, always moves along its own forward axis, and targets the next waypoint once
 * close enough.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {
    public float rotateSpeed = 1f;
    public float moveSpeed = 10f;
    public float magnitudeMax = 10f;
    int currentWaypoint = 0;

    void Update () {
        if(WaypointCam.waypoints.Length > 0)
        {   
            Vector3 diff = transform.InverseTransformPoint(WaypointCam.waypoints[currentWaypoint].position);
            Vector3 gotopoint = WaypointCam.waypoints[currentWaypoint].position;
            Quaternion rot = Quaternion.LookRotation(gotopoint - transform.position);
            // Slerp closes a fraction deltaTime × rotateSpeed of the remaining angle each frame,
            // about 1/60 of it per frame at 60 fps and speed 1.
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * rotateSpeed);
            
            Vector3 forward = transform.TransformDirection(Vector3.forward);
		    transform.position += forward * moveSpeed * Time.deltaTime;
            if(diff.magnitude < magnitudeMax)
            {
                currentWaypoint++;
                if(currentWaypoint >= WaypointCam.waypoints.Length)
                {
                    currentWaypoint = 0;
                }
            }
        }
    }
}
