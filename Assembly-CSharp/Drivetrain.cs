using UnityEngine;

/// <summary>
/// The clutch between engine and gearbox: engaged (1) while a gear is in, free (0) in neutral or
/// while a shift is under way.
/// </summary>
public class Clutch
{
    public float position;

    public float GetClutchPosition()
    {
        return position;
    }
}

/// <summary>
/// Engine and automatic gearbox of the bus, as a plain first-order model. prib writes the driver's
/// inputs (vo throttle, co brake demand, xo steering, ko retarder, go stop and po start buttons,
/// gar selector, and sometimes gear); prib and SoundController read the outputs. Gear numbers index
/// SoundController.gearRatios (0 reverse, 1 neutral, 2..6 forward) with final drive mostratio.
/// </summary>
public class Drivetrain : MonoBehaviour
{
    // Inputs
    public float vo;
    public float co;
    public float xo;
    public bool ko;
    public bool go;
    public bool po;
    public int gar = 5;
    public int gear = 1;

    // Outputs
    public float rpm;
    public float minRPM = 800;
    public float maxRPM = 2800;
    public float velo;
    public bool so = true;
    public bool io;
    public bool startEngine;
    public float oo;
    public float lo;
    public float lp;
    public int perekl;
    public bool shiftTriggered;
    public bool soundPlayed;
    public bool zo;
    public bool ao;
    public float ratio;
    public float lastGearRatio;
    public float differentialSpeed;
    public Clutch clutch = new Clutch();

    // Bus data: mass (kg), driven wheel radius (m), flat engine torque (N m), converter stall rpm
    private const float mass = 12000f;
    private const float wheelRadius = 0.5f;
    private const float engineTorque = 1000f;
    private const float stallRPM = 1600f;
    private const float upshiftRPM = 2200f;
    private const float downshiftRPM = 1100f;

    private int lastGear = 1;
    private bool shiftPending;

    /// <summary>Engine rpm that the road speed gives through gear g and the final drive.</summary>
    private float RoadRPM(float[] ratios, float mostratio, int g)
    {
        return velo / wheelRadius * Mathf.Abs(ratios[g]) * mostratio * 60f / (2f * Mathf.PI);
    }

    void FixedUpdate()
    {
        float dt = Time.fixedDeltaTime;
        SoundController sound = GetComponent<SoundController>();
        float[] ratios = sound ? sound.gearRatios : new float[] { 0, 0 };
        float mostratio = sound ? sound.mostratio : 0;

        // Selector N puts the box in neutral; in D it shifts through gears 2..5 on road rpm.
        if (gar == 5)
        {
            gear = 1;
        }
        if (gar == 4 && gear >= 2 && gear <= 5 && !shiftPending)
        {
            float road = RoadRPM(ratios, mostratio, gear);
            if (gear < 5 && road > upshiftRPM)
            {
                gear++;
            }
            else if (gear > 2 && road < downshiftRPM)
            {
                gear--;
            }
        }
        // A change of gear is coded in perekl at once and reported by shiftTriggered one step
        // later, so that readers copying perekl have it before the shift sound is chosen.
        if (shiftPending)
        {
            shiftTriggered = true;
            soundPlayed = false;
            shiftPending = false;
        }
        if (gear != lastGear)
        {
            perekl = 10 * (lastGear - 1) + (gear - 1);
            lastGear = gear;
            shiftPending = true;
        }
        ratio = gear < ratios.Length ? ratios[gear] : 0;
        lastGearRatio = ratios[ratios.Length - 1];
        bool engaged = gear != 1 && ratio != 0 && !shiftPending;
        clutch.position = engaged ? 1 : 0;

        // Start and stop: the stop button cuts the fuel; the start button in N turns the starter
        // until the engine reaches idle, and the engine catches above 350 rpm.
        if (go)
        {
            io = false;
        }
        startEngine = po && !go && gar == 5 && rpm < minRPM;
        float target;
        float rate;
        if (io)
        {
            target = minRPM + vo * (maxRPM - minRPM);
            if (engaged)
            {
                target = Mathf.Max(RoadRPM(ratios, mostratio, gear), minRPM + vo * (stallRPM - minRPM));
            }
            rate = rpm < minRPM ? 1000f : 3000f;
        }
        else if (startEngine)
        {
            target = 400f;
            rate = 300f;
        }
        else
        {
            target = 0;
            rate = 600f;
        }
        rpm = Mathf.MoveTowards(rpm, Mathf.Min(target, maxRPM), rate * dt);
        if (startEngine && rpm > 350f)
        {
            io = true;
        }
        so = !io;

        // Road speed: engine torque through the gears drives, brake, retarder and drag slow.
        float force = 0;
        if (io && engaged && rpm < maxRPM - 10f)
        {
            force = vo * engineTorque * Mathf.Abs(ratio) * mostratio / wheelRadius;
        }
        float decel = co * 7f + 0.1f + 0.0006f * velo * velo;
        if (ko)
        {
            decel += 1.2f;
        }
        velo = Mathf.Max(0, velo + (force / mass - decel) * dt);
        differentialSpeed = velo / wheelRadius * mostratio;

        // Sound and lamp values
        oo = Mathf.Max(rpm, minRPM);
        lo = io ? 19.32f * Mathf.Clamp01(vo) : 0;
        if (!io)
        {
            lp = -1;
        }
        else if (vo > 0)
        {
            lp = vo;
        }
        else
        {
            lp = engaged && rpm > minRPM + 50f ? -1 : 0;
        }
        zo = co > 0.7f && velo > 3f;
        ao = io && engaged && vo > 0.95f && velo < 3f;
    }
}
