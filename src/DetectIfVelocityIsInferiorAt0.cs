using UnityEngine;

/// <summary>
/// Enabled while the launched palet moves; at rest, the turn passes and the slingshot listens again.
/// </summary>
public class DetectIfVelocityIsInferiorAt0 : MonoBehaviour
{
    private void Update()
    {
        if (GetComponent<Rigidbody>().velocity.magnitude > 0)
            return;

        enabled = false;
        PaletManager.Instance.NextTurn();
        GetComponent<PlayerControllerSlingshot>().enabled = true;
    }
}
