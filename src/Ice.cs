/*
 * Ice block that loses one life point each time a collider tagged Player enters its trigger. Once
 * its points reach zero, it disables its collider and deactivates itself.
 */
using UnityEngine;

public class Ice : MonoBehaviour
{
    #region PROPERTIES

    [SerializeField]
    private int lifePoints = 4;
    private Rigidbody iceRigidbody;
    private Collider iceCollider;

    [SerializeField]
    private GameObject ice;

    #endregion

    void Awake()
    {
        // The ice is this object, broken through its own collider.
        ice = gameObject;
        iceCollider = GetComponent<Collider>();
    }

    private void Slice(Vector3 direction, Vector3 position, float force)
    {
        // With the default of 4 points, the fourth hit brings points to 0 and breaks the ice; an
        // inactive object gets no more trigger events.
        if (lifePoints <= 0)
        {
            iceCollider.enabled = false;
            ice.SetActive(false);
        }
    }

    // Called when ball enter in ice
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Touché");
            lifePoints--;
            Broom broom = other.GetComponent<Broom>();
            Slice(broom.direction, broom.transform.position, broom.sliceForce);
        }

    }



}
