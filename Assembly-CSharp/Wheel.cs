using UnityEngine;

/// <summary>
/// The wheel component on each wheel of the bus (the other part of this class is CarController's
/// wheel helper). Each physics step it finds the ground under the wheel with a downward ray, and
/// turns the bus's speed into tyre speed, slip and the change of suspension compression.
/// </summary>
public partial class Wheel : MonoBehaviour
{
    public float steering;
    public float compression1;
    public float angularVelocity;
    public float wheelTireVelo;
    public float slipVelo;
    public bool onGroundDown;
    public bool rimScraping;
    public CarDynamics.SurfaceType surfaceType;

    private float compression;

    private float Radius
    {
        get { return gameObject.GetComponentInChildren<MeshRenderer>().bounds.extents.x; }
    }

    /// <summary>How far the ground under the wheel pushes it up into its suspension travel.</summary>
    private float Compression()
    {
        float travel = GetComponent<WheelSettings>().suspensionDistance;
        RaycastHit hit;
        onGroundDown = Physics.Raycast(new Ray(transform.position, Vector3.down), out hit) && hit.distance <= Radius + travel;
        return onGroundDown ? Radius + travel - hit.distance : 0;
    }

    void Start()
    {
        compression = Compression();
    }

    void FixedUpdate()
    {
        GameObject body = transform.parent.gameObject;
        float bodyVelo = body.GetComponent<CarDynamics>().velo;
        // A full brake demand locks the wheel, so the tyre stops and the body slides over it.
        bool locked = body.GetComponent<Drivetrain>().co >= 1 && Mathf.Abs(bodyVelo) > 0.5f;
        wheelTireVelo = locked ? 0 : bodyVelo;
        angularVelocity = wheelTireVelo / Radius;
        slipVelo = bodyVelo - wheelTireVelo;

        float now = Compression();
        compression1 = now - compression;
        compression = now;
    }
}
