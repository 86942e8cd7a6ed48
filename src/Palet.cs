using System;
using DG.Tweening;
using UnityEngine;

public class Palet : MonoBehaviour
{

    // This script needs to be on the palet prefab

    #region PROPERTIES
    [SerializeField] private Rigidbody rb;
    [SerializeField] private float strenght;
    [SerializeField] private bool lockYPos;
    private float _lastTouch;
    private bool _jumping;
    [SerializeField] private float jumpForce = 5;
    [SerializeField] private float centerDistanceFromGround = 0.7f;
    public Transform shadow;

    public float y = -3f;
    #endregion

    // Perform when the palet collide with another object
    private void OnCollisionEnter(Collision collision)
    {
        // Spark colour follows the turn: player 1 gets blue, anyone else red.
        if (PaletManager.Instance.GetPlayerTurn() == 1)
            ParticlesManager.Instance.SpawnParticles("SparkBlue", transform.position, Vector3.zero, Vector3.one * 3);
        else
            ParticlesManager.Instance.SpawnParticles("SparkRed", transform.position, Vector3.zero, Vector3.one * 3);
        
        AudioManager.Instance.Play2DSound("Impact");

        // If the collision is a palet
        if (collision.gameObject.GetComponent<Palet>())
        {
            // Every palet-to-palet hit sets this palet's mass to 0.6 and it is never restored
            // here.
            rb.mass = 0.6f;

            // Get the center of the collision between the 2 palet
            Vector3 explosionPos = (transform.position + collision.transform.position) / 2;

            // Add explosion force to the two palet, the forward one and the one he touch
            rb.AddExplosionForce(rb.velocity.magnitude * strenght / 10, explosionPos, 10);
            // Both palets get the same force, scaled by this palet's speed, e.g. speed 4 and
            // strenght 20 give 8 with radius 10.
            collision.gameObject.GetComponent<Rigidbody>().AddExplosionForce(rb.velocity.magnitude * strenght / 10, explosionPos, 10);

            // Lock the position of the Y (used in level select where does not have to make jump)
            if (lockYPos) transform.position = new Vector3(transform.position.x, 0, transform.position.z);

            // Add Freeze
            PaletManager.Instance.FreezeFrame();
        }
       
    }

    private void Update()
    {
        // The shadow keeps its x and z and is pinned to height y each frame.
        shadow.position = new Vector3(shadow.position.x, y, shadow.position.z);
        
        // Do not use this if the palet does not move enought
        if (rb.velocity.magnitude < .15f)
            return;

        // Check if the player releases the screen and it has not already jump before that
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            // Touching "Ground" within centerDistanceFromGround clears the jump lock so a new tap
            // can count.
            if (Physics.Raycast(transform.position, Vector3.down, out var hit, centerDistanceFromGround))
                if (hit.collider && hit.collider.tag.Equals("Ground"))
                    _jumping = false;

            if (!_jumping)
            {
                // If the player touch twice, apply an upward force
                var time = Time.fixedTime;
                // Two releases less than 0.5 s apart count as a double tap and give an upward
                // impulse of jumpForce.
                if (time - _lastTouch < 0.5)
                {
                    AudioManager.Instance.Play2DSound("Jump");
                    rb.AddForce(new Vector3(0, jumpForce, 0), ForceMode.Impulse);
                }

                // Every counted release restarts the double-tap window and sets the lock until the
                // ground is seen again.
                _lastTouch = time;
                _jumping = true;
            }
        }
    }
}
