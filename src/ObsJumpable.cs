/*
 * Each frame, starts slow motion if any collider inside a 40-unit box centred here has an enabled
 * DetectIfVelocityIsInferiorAt0 component.
 */
using UnityEngine;

public class ObsJumpable : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        Collider[] coll = Physics.OverlapBox(transform.position, Vector3.one * 20);
        foreach (Collider c in coll)
        {
            if (c.GetComponent<DetectIfVelocityIsInferiorAt0>() && c.GetComponent<DetectIfVelocityIsInferiorAt0>().enabled)
            {
                SlowMotionManager.Instance.DoSlowMotion(true);
                break;
            }
        }
    }


}
