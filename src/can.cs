/*
 * Moves the object along the children of the pathnodes_cans object in child order, easing its
 * rotation toward each node's orientation, then jumps back to the first node to loop.
 */
using UnityEngine;

public class can : MonoBehaviour
{
    Transform pathnodes;
    int currentNode;

    Vector3 canRotIdeal;

    private void Awake() {
        pathnodes = GameObject.Find("pathnodes_cans").transform;
    }

    void Update()
    {
        
        // The step length is Time.deltaTime, so the object travels at one unit per second.
        transform.position = Vector3.MoveTowards(transform.position, (pathnodes.GetChild(currentNode).position), Time.deltaTime  );
        transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler(canRotIdeal.x, canRotIdeal.y, canRotIdeal.z), Time.deltaTime * 2);
        if(Vector3.Distance(transform.position, pathnodes.GetChild(currentNode).position) < .1f){
            if(currentNode < pathnodes.childCount - 1){
                currentNode++;
            }
            else {
                // After the last node it snaps to node 0 rather than sliding back across the path.
                currentNode = 0;
                transform.position = pathnodes.GetChild(0).transform.position;
            }
            // The target rotation is the node's Euler angles with 90 taken off x and 180 added to
            // z, and it stays zero until the first node is reached.
            canRotIdeal = new Vector3(pathnodes.GetChild(currentNode).rotation.eulerAngles.x - 90, pathnodes.GetChild(currentNode).rotation.eulerAngles.y, pathnodes.GetChild(currentNode).rotation.eulerAngles.z + 180);
        }
    }
}
