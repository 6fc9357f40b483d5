using UnityEngine;

/// <summary>
/// Static data of a wheel model, copied by CarController into the wheel collider that it builds.
/// </summary>
public class WheelSettings : MonoBehaviour
{
    public float suspensionDistance = 0.3f;
    public float wheelDampingRate = 0.25f;
    public float forceAppPointDistance = 0;
    public float mass = 20;
    public JointSpring suspensionSpring = new JointSpring { spring = 35000, damper = 4500, targetPosition = 0.5f };
    public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { extremumSlip = 0.4f, extremumValue = 1, asymptoteSlip = 0.8f, asymptoteValue = 0.5f, stiffness = 1 };
    public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { extremumSlip = 0.2f, extremumValue = 1, asymptoteSlip = 0.5f, asymptoteValue = 0.75f, stiffness = 1 };
}
