/*
 * Each frame, this object moves to the target's x and y position.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public Transform target;
	
    void Update () {
        // Converting the Vector2 back to a position sets z to 0, so only x and y follow the
        // target.
        var tPos = target.position;
        transform.position = new Vector2(tPos.x, tPos.y);
    }
}
