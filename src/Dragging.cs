/*
 * Lets a single finger drag an object tagged "Cube" across the screen at a fixed depth, and hides
 * the hat info panel when a drag starts. RotateHat reads the public dragging flag to pause
 * spinning while a drag is under way.
 */
using UnityEngine;

public class Dragging : MonoBehaviour
{
    private float dist;
    public bool dragging;
    private Vector3 offset;
    private Transform toDrag;

    private RaycastHit hit;

    public GameObject hatInfoPanel;
    void Update()
    {
        if(Input.touchCount != 1)
        {
            dragging = false;
            return;
        }

        Touch touch = Input.touches[0];
        Vector3 pos = touch.position;

        if (touch.phase == TouchPhase.Began)
        {

            Ray ray = Camera.main.ScreenPointToRay(pos);
            
            if (Physics.Raycast(ray, out hit))
            {
                
                if (hit.collider.tag == "Cube")
                {

                    toDrag = hit.transform;
                    // This is the depth passed to ScreenToWorldPoint, taken as the world z
                    // difference; for example, an object at z 5 with the camera at z -10 gives 15.
                    dist = hit.transform.position.z - Camera.main.transform.position.z;
                    Vector3 v3 = new Vector3(pos.x, pos.y, dist);
                    v3 = Camera.main.ScreenToWorldPoint(v3);
                    // The offset keeps the grab point under the finger, so the object does not
                    // snap its centre to the touch.
                    offset = toDrag.position - v3;
                    dragging = true;
                    hatInfoPanel.SetActive(false);
                }
            }
        }

        if (dragging && touch.phase == TouchPhase.Moved)

        {
            Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
            v3 = Camera.main.ScreenToWorldPoint(v3);
            toDrag.position = v3 + offset;
            hit.collider.GetComponent<RotateHat>().StopRotateHat();

        }

        if (dragging) 
        {
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {

                dragging = false;
            }
        }
    }
}
