using UnityEngine;

/// <summary>
/// Moves the bus body along its forward direction (backwards in reverse gear 0) by the
/// Drivetrain's speed each physics step, and keeps the Rigidbody's velocity in step.
/// </summary>
public class CarDynamics : MonoBehaviour
{
    public enum SurfaceType { none, grass, sand, offroad, oil }

    public float velo;

    void FixedUpdate()
    {
        Drivetrain drivetrain = GetComponent<Drivetrain>();
        velo = drivetrain.gear == 0 ? -drivetrain.velo : drivetrain.velo;
        Vector3 velocity = transform.forward * velo;
        GetComponent<Rigidbody>().velocity = velocity;
        transform.position = transform.position + velocity * Time.fixedDeltaTime;
    }
}
