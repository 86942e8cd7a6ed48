using UnityEngine;

/// <summary>
/// Slingshot: the object itself is the drag handle, pulled back from the world origin and launched
/// toward it on release.
/// </summary>
public class PlayerControllerSlingshot : MonoBehaviour
{
    #region PROPERTIES
    public float speedFactor = 5;
    public float touchMoveSpeed = 5;
    public float drag = 1;
    [Tooltip("The bigger the number, the smaller the end of the arrow will be")]
    public float arrowEndSizeFactor = 15;

    public GameObject arrow;
    private GameObject arrowHead;
    public Rigidbody _rigidbody;
    private LineRenderer _lineRenderer;
    public Camera camera;
    #endregion

    #region BASIC
    private void Start()
    {
        _rigidbody = GetComponent<Rigidbody>();
        _rigidbody.drag = drag;
        // The origin is the anchor; direction and force are measured from it.
        transform.position = Vector3.zero;
        // Get the end of the arrow
        arrowHead = arrow.transform.GetChild(0).gameObject;
        InitArrow();
    }

    private void Update()
    {
        // Wait for player to touch the screen
        if (Input.touchCount > 0)
        {
            // Get the touch event
            TouchPhase touch = Input.GetTouch(0).phase;

            // Touch beginning
            if (touch == TouchPhase.Began) TouchBegan();
            // Update active state
            else if (touch == TouchPhase.Stationary || touch == TouchPhase.Moved) TouchActive();
            // Touch ended
            else if (touch == TouchPhase.Canceled || touch == TouchPhase.Ended) TouchEnded();
        }
    }

    private void TouchBegan()
    {
        // Each new touch puts the palet back at rest on the origin; a launched palet is not listened
        // to until it has stopped.
        _rigidbody.velocity = Vector3.zero;
        transform.position = Vector3.zero;
        UpdateArrow();
        _lineRenderer.enabled = true;
        arrow.SetActive(true);

        // Charge effect colour follows the turn: player 1 blue, otherwise red.
        if (PaletManager.Instance.GetPlayerTurn() == 1)
            ParticlesManager.Instance.SpawnParticles("ChargeBlue", transform, Vector3.zero, true);
        else
            ParticlesManager.Instance.SpawnParticles("ChargeRed", transform, Vector3.zero, true);
        
        AudioManager.Instance.Play2DSound("Scratch_Court");
    }

    private void TouchActive()
    {
        // Get the finger coordinate
        Touch touch = Input.GetTouch(0);
        // The touch is mapped straight to world space, and y is flattened to keep the pull on the
        // table plane.
        Vector3 touchZ = camera.ScreenToWorldPoint(touch.position);
        touchZ.y = 0;

        // Limit the drag to only a specified angle
        if (touchZ.z > 0) touchZ.z = 0;
        
        // Update the arrow
        transform.position = touchZ;
        UpdateArrow();
        _lineRenderer.enabled = true;
        arrow.SetActive(true);
    }

    private void TouchEnded()
    {
        AudioManager.Instance.Play2DSound("Realease_hat_med");
        // Get the launch direction and force
        _rigidbody.AddForce(GetLaunchDirection() * speedFactor * GetLaunchForce(), ForceMode.Impulse);
        PostProcessManager.Instance.SetChromaAbeToStart();
        _lineRenderer.enabled = false;
        arrow.SetActive(false);
        // Watch the flight, and stop listening until the palet has come to rest
        GetComponent<DetectIfVelocityIsInferiorAt0>().enabled = true;
        enabled = false;
    }

    #endregion

    #region ARROW
    private void InitArrow()
    {
        _lineRenderer = GetComponent<LineRenderer>();
        _lineRenderer.startColor = new Color(0.69f, 1, 0);
        _lineRenderer.endColor = new Color(1f, 1, 0);
        _lineRenderer.enabled = false;
        arrow.SetActive(false);
    }

    private void UpdateArrow()
    {
        // The line runs from the handle to just above the origin, 0.01 up.
        _lineRenderer.SetPositions(new[] { _rigidbody.position, new Vector3(0, 0.01f, 0) });
        // Green and blue fade with pull length and stop at 0.2 from a pull of 4.8 units, e.g. 3
        // units gives 0.5.
        Color endLineColor = new Color(1, Mathf.Clamp(1 - (GetLaunchForce() / 6), 0.2f, 1), Mathf.Clamp(1 - (GetLaunchForce() / 6), 0.2f, 1));
        _lineRenderer.endColor = endLineColor;
        arrowHead.GetComponent<MeshRenderer>().material.color = endLineColor;
        // Chromatic aberration rises with the same value, from 0 at rest to 0.8 at full pull.
        PostProcessManager.Instance.SetChromaAbe(1 - Mathf.Clamp(1 - (GetLaunchForce() / 6), 0.2f, 1));
        arrow.transform.LookAt(transform);
    }
    #endregion

    #region MATHS

    private Vector3 GetLaunchDirection()
    {
        // Points from the handle back to the origin; at the origin normalized gives a zero vector,
        // so nothing is launched.
        return -transform.position.normalized;
    }

    private float GetLaunchForce()
    {
        return Vector3.Distance(Vector3.zero, transform.position);
    }
    #endregion
}
