/*
 * Spins a hat about its z axis at 40 degrees per second while it is selected and no drag is under
 * way. When stopped, it restores its starting rotation. Toggling selection shows its data in the
 * shared hat info panel and stops the three listed hats.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RotateHat : MonoBehaviour
{
    [SerializeField]
    private GameObject camera;

    private float xSpeed;
    private float ySpeed;
    private float zSpeed;
    public bool rotateMe;
    public GameObject hat1;
    public GameObject hat2;
    public GameObject hat3;

    private Quaternion defaultRot;
    private Vector3 defaultPos;

    public GameObject hatInfoPanel;
    public HatData hatData;

    private void Start()
    {
        defaultRot = transform.rotation;
        defaultPos = transform.position;
    }

    private void Update()
    {
        // Reads the Dragging component on the assigned camera object every frame.
        if (rotateMe && !camera.GetComponent<Dragging>().dragging)
        {
            zSpeed = 40;
        }

        else
        {
            zSpeed = 0;
        }

        // Only zSpeed is set in this class, so the x and y spin stay zero.
        transform.Rotate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);
    }

    public void StopRotateHat()
    {
        zSpeed = 0;
        rotateMe = false;
        transform.rotation = defaultRot;
    }

    public void ChangeBool()
    {
        rotateMe = !rotateMe;
        HatInfo.instance.SelecteHat(hatData);

        if (rotateMe == false) //Si le booléen est sur false
        {
            transform.rotation = defaultRot;
            hatInfoPanel.SetActive(false);
        }

        hat1.GetComponent<RotateHat>().StopRotateHat();
        hat2.GetComponent<RotateHat>().StopRotateHat();
        hat3.GetComponent<RotateHat>().StopRotateHat();
    }
}
