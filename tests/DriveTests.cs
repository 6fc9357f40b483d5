/*
 * Drives the bus scene through a Cab and its host the way a player would, with clicks, key holds,
 * slider settings and frame steps, and asserts what follows in the drivetrain, prib's needles and
 * air values, the wheel colliders and the sound layers. Each test builds its own Cab, so no state
 * carries from one test to the next. Within a test the order of calls matters, because most checks
 * read values left by the frames run just before them. Loop and Loops read the current volume of
 * looping clips chosen by name, and Needle turns an Euler angle into a signed reading.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Engine, driving, gauges, retarder, road sounds and CarController, played through the host as a
/// player would; then the rules they rest on.
/// </summary>
public class DriveTests
{
    /// <summary>
    /// Reaches prib through the scene object at path prib/prib; the tests set and read its
    /// temperature, fuel, air and brake values here.
    /// </summary>
    static prib Prib(Cab cab) => cab.host.scene.Get("prib/prib").GetComponent<prib>();
    static SoundController Sound(Cab cab) => cab.host.scene.drt.GetComponent<SoundController>();
    /// <summary>
    /// The bus's forward position: the road tests drive until it passes 36, and the reverse test
    /// expects it to fall.
    /// </summary>
    static float Z(Cab cab) => cab.host.scene.drt.transform.position.z;

    /// <summary>A needle's turn about x, signed (-180..180).</summary>
    static float Needle(Cab cab, string part)
    {
        // Euler angles come back in 0..360, so a needle at 275 reads as -85 after the fold, as the
        // full-tank fuel check expects.
        float a = cab[part].transform.localEulerAngles.x;
        return a > 180 ? a - 360 : a;
    }

    /// <summary>
    /// Loop matches one exact clip name, Loops every clip starting with the prefix, as in the check
    /// that all engineThrottle layers are silent after a stop.
    /// </summary>
    static float Loop(string clip) => Cab.Loop(c => c == clip);
    static float Loops(string prefix) => Cab.Loop(c => c.StartsWith(prefix));

    [Fact]
    public void EngineStartsWithTheStarterAndStopsWithTheStopButton()
    {
        // PowerOn turns the key but leaves the engine off; an 80-frame hold on the starter vkld is
        // long enough for it to catch, while the 40-frame hold in the start test is not.
        var cab = new Cab().PowerOn();
        Drivetrain d = cab.Drive;
        cab.Heard();
        cab.host.Click("vkld", 80);
        Assert.Contains("startEngine", cab.Heard());
        cab.host.Frames(30);
        // Idle settles at exactly 800 rpm within 30 frames of the starter.
        Assert.Equal(800, d.rpm);
        Assert.False(d.so);
        Assert.InRange(Loop("engineThrottle817vn"), 0.15f, 0.2f); // idle layer, no load layer
        Assert.Equal(0, Loop("engineThrottle1080zavn"));

        cab.host.Key("w", 40); // in N the pedal revs the engine under load
        // Forty frames of pedal in N take the engine past 2500 rpm, where the 2811zavn load layer
        // is up and the 2151vn layer is nearly silent.
        Assert.True(d.rpm > 2500);
        Assert.True(Loop("engineThrottle2811zavn") > 0.1f);
        Assert.True(Loop("engineThrottle2151vn") < 0.03f);
        cab.host.Frames(50);

        // The stop button vikld needs only a 5-frame click; the 80 frames after it let the rpm run
        // down to exactly 0.
        cab.host.Click("vikld", 5);
        cab.host.Frames(80);
        Assert.Equal(0, d.rpm);
        Assert.True(d.so);
        Assert.Equal(0, Loops("engineThrottle"));
    }

    [Fact]
    public void DrivingInDShiftsUpSteersAndBrakesToAStop()
    {
        // EngineRunning starts from an idling engine, so the test skips the starter sequence.
        var cab = new Cab().EngineRunning();
        Drivetrain d = cab.Drive;
        prib p = Prib(cab);
        cab.host.Button("D");
        cab.Heard();
        var whine = new HashSet<string>();
        // Thirteen 50-frame holds on the pedal; after each, any whine layer above 0.3 is
        // collected, so each of the four must have been loud at least once during the climb.
        for (int i = 0; i < 13; i++)
        {
            cab.host.Key("w", 50);
            whine.UnionWith(new[] { "most1", "most2", "most3", "most4" }.Where(c => Loop(c) > 0.3f));
        }
        // The 650 frames end in gear 5 above 17 speed with the l60m lamp lit; later checks expect
        // that lamp off once the bus stands.
        Assert.Equal(5, d.gear);
        Assert.True(d.velo > 17);
        Assert.True(cab["l60m"].light.enabled);
        string heard = cab.Heard();
        // Each upshift plays a clip named after the two gears it joins.
        foreach (string shift in new[] { "most12", "most23", "most34" }) Assert.Contains(shift, heard);
        Assert.Equal(new[] { "most1", "most2", "most3", "most4" }, whine.OrderBy(c => c));

        cab.host.Key("d", 20);
        Wheel wheel = cab["fl"].GetComponent<Wheel>();
        // Twenty frames of d turn the front-left Wheel to between 0.1 and 0.33, and the
        // drivetrain's xo holds the same value.
        Assert.InRange(wheel.steering, 0.1f, 0.33f);
        Assert.Equal(wheel.steering, d.xo);
        cab.host.Frames(20); // at speed the wheel centres itself
        // p.xo is back under 0.01 twenty frames after the key is let go.
        Assert.InRange(p.xo, 0, 0.01f);

        cab.host.Key("s", 150);
        // Straight after the 150-frame brake hold, torm shows gabvkl and the bus stands; ten more
        // frames switch it to gabvikl.
        Assert.Equal("gabvkl", cab.Material("torm"));
        Assert.Equal(0, d.velo);
        Assert.False(cab["l60m"].light.enabled);
        cab.host.Frames(10);
        Assert.Equal("gabvikl", cab.Material("torm"));
    }

    [Fact]
    public void GaugesShowRpmTemperatureFuelAirClockOdometerAndBrakes()
    {
        // With only the key on, the fuel needle sits at -85 for a full tank, the rpm needle at 0
        // and the air needle at 7 degrees about z.
        var cab = new Cab().PowerOn();
        prib p = Prib(cab);
        Assert.Equal(-85, Needle(cab, "dattop"), 1); // full tank
        Assert.Equal(0, Needle(cab, "datmas"), 1);
        Assert.Equal(7, cab["strelkadavl1"].transform.localEulerAngles.z, 1); // no air
        cab.Heard();
        cab.host.Click("vkld", 80);
        // Four hundred fifty frames give the compressors time to bring both air needles into
        // 218..230.
        cab.host.Frames(450);
        // The rpm needle is linear at -90 degrees per 2482 rpm, so idle at 800 reads about -29.0.
        Assert.Equal(-90f * 800 / 2482, Needle(cab, "datmas"), 1);
        // At this temperature the needle equals -(tem - 25) * 0.3; for example, a tem of 35 gives
        // -3, the same as the first band in the prib test.
        Assert.Equal(-(p.tem - 25) * 0.3f, Needle(cab, "dattem"), 2);
        Assert.InRange(cab["strelkadavl1"].transform.localEulerAngles.z, 218, 230);
        Assert.InRange(cab["strelkadavl2"].transform.localEulerAngles.z, 218, 230);
        Assert.Contains("TormozOtp", cab.Heard()); // unloader hiss
        // The two wheel models kolesoperlevo and kolesozadprav rest at heights about 0.1 apart.
        Assert.InRange(cab["kolesoperlevo"].transform.localPosition.y, 0.89f, 0.9f);
        Assert.InRange(cab["kolesozadprav"].transform.localPosition.y, 0.99f, 1.0f);
        // The clock has passed 8.502 hours; cm turns 360 degrees per hour and cc 30, so 8.75 hours
        // puts cm at 270 and cc at 262.5.
        float hours = cab["vr"].GetComponent<GameTime>().timeInHours;
        Assert.True(hours > 8.502f);
        Assert.Equal(hours % 1 * 360, cab["cm"].transform.localEulerAngles.x, 2);
        Assert.Equal(hours % 12 * 30, cab["cc"].transform.localEulerAngles.x, 2);

        cab.host.Key("s", 10);
        // Ten frames of brake swing both strelkatorn needles past 150 degrees.
        Assert.True(cab["strelkatorn1"].transform.localEulerAngles.z > 150);
        Assert.True(cab["strelkatorn2"].transform.localEulerAngles.z > 150);
        cab.host.Button("D");
        cab.host.Key("w", 100);
        // After 100 frames of driving in D, adom01 has turned past 1 degree.
        Assert.True(cab["adom01"].transform.localEulerAngles.z > 1);
    }

    [Fact]
    public void RetarderEngagesAfterItsDelayAndSlowsTheBus()
    {
        var cab = new Cab().EngineRunning();
        Drivetrain d = cab.Drive;
        cab.host.Button("D");
        // Accelerates for 300 frames, waits 20 after the pedal is released, then returns the speed
        // lost over the next 50 frames; running it before and after the retarder compares the two
        // slowdowns.
        float Coast()
        {
            cab.host.Key("w", 300);
            cab.host.Frames(20);
            float v = d.velo;
            cab.host.Frames(50);
            return v - d.velo;
        }
        float without = Coast();
        cab.Heard();
        Assert.True(cab.Knop2.vo > 5); // knop2 picks vo pixels above the mouse while the bus moves
        // The click sets knp22 at once, but ko stays false until the delay runs out; 55 frames
        // cover the 48..53 frames measured in the delay test.
        cab.host.Click("retarder");
        Assert.True(cab.Knop2.knp22);
        Assert.False(d.ko);
        cab.host.Frames(55);
        Assert.True(d.ko);
        Assert.Contains("retarderonstr", cab.Heard());
        // With the retarder on, the bus loses over 1 more unit of speed in the same 50 frames.
        Assert.True(Coast() > without + 1);
        // Neighbouring retarder layers cross-fade: their volumes add up to af.
        float layers = new[] { "retarder47", "retarder104", "retarder160", "retarder209" }.Sum(c => Cab.Loop(n => n == c));
        Assert.Equal(Sound(cab).af, layers, 3);
    }

    [Fact]
    public void RoadSoundsFollowSpeedBumpsBrakesAndCrashes()
    {
        var cab = new Cab().EngineRunning();
        Drivetrain d = cab.Drive;
        Wheel fl = cab["fl"].GetComponent<Wheel>();
        cab.host.Button("D");
        // The gas slider keeps the throttle on while the loop below steps one frame at a time.
        cab.host.Slider("gas", 1);
        cab.host.Frames(100);
        float slowWind = Loop("wind");
        Assert.Equal(0, Loop("podveska"));
        float knock = 0;
        // Whenever the front-left wheel's compression1 is above 0, the podveska volume is sampled;
        // the last sample taken on the bump must reach 0.19.
        while (Z(cab) < 36)
        {
            cab.host.Frames(1);
            if (fl.compression1 > 0) knock = Loop("podveska");
        }
        Assert.True(knock >= 0.19f);
        // Wind grows with speed: by Z 36 it is over 0.02 louder than after the first 100 frames.
        Assert.True(Loop("wind") > slowWind + 0.02f);

        cab.host.Slider("gas", 0);
        cab.Heard();
        cab.host.Slider("brake", 1);
        float skid = 0, brake = 0;
        // Full brake for up to 150 frames or until the bus stops, keeping the peak skid and
        // brakeNoise volumes seen on the way.
        for (int i = 0; i < 150 && d.velo > 0; i++)
        {
            cab.host.Frames(1);
            skid = Mathf.Max(skid, Loop("skid"));
            brake = Mathf.Max(brake, Loops("brakeNoise"));
        }
        Assert.True(skid > 0.05f);
        Assert.True(brake > 0.1f);
        string heard = cab.Heard();
        // Hard braking both triggers the ABS and releases it within that window.
        Assert.Contains("ABSTriggerON", heard);
        Assert.Contains("ABSTriggerOFF", heard);

        cab.host.Crash(12);
        heard = cab.Heard();
        Assert.Contains("crashHiSpeed", heard);
        Assert.Contains("crashLowSpeed", heard);
    }

    [Fact]
    public void CarControllerBuildsWheelCollidersAndDrivesThemEachStep()
    {
        var cab = new Cab();
        GameObject drt = cab.host.scene.drt;
        CarController car = drt.GetComponent<CarController>();
        string[] models = { "fl", "fr", "rl", "rr" };
        // Single throws unless exactly one child of drt has the name, so a duplicated or absent
        // collider fails the test here.
        WheelCollider[] colliders = new[] { "FRONT_LEFT", "FRONT_RIGHT", "REAR_LEFT", "REAR_RIGHT" }
            .Select(n => Engine.Objects.Single(go => go.name == n && go.transform.parent == drt.transform).GetComponent<WheelCollider>())
            .ToArray();
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(cab[models[i]].transform.localPosition, colliders[i].transform.localPosition);
            Assert.Equal(0.3f, colliders[i].suspensionDistance);
        }

        cab.EngineRunning();
        // With the steer slider at 0.5 and nothing else, one frame sets xo to 0.5, turns the front
        // colliders to +30 and the rear to -30, and puts 5000 brake torque on the rear-left while
        // standing.
        cab.host.Slider("steer", 0.5f);
        cab.host.Frames(1);
        Assert.Equal(0.5f, cab.Drive.xo, 2);
        Assert.Equal(30, colliders[0].steerAngle, 2); // (0.5, 0) normalised: full lock
        Assert.Equal(-30, colliders[3].steerAngle, 2);
        Assert.Equal(5000, colliders[2].brakeTorque);

        cab.host.Button("D");
        cab.host.Key("w", 100);
        Assert.True(colliders[0].steerAngle > 0);
        // The rear-left still steers opposite the front-left while driving.
        Assert.Equal(-colliders[0].steerAngle, colliders[2].steerAngle);
        Assert.True(colliders[0].motorTorque > 0);
        // The rear-right gets five times the front-left's motor torque, within 1.
        Assert.Equal(colliders[0].motorTorque * 5, colliders[3].motorTorque, 1);
        Assert.Equal(0, colliders[1].brakeTorque);
        float torque = colliders[0].motorTorque;
        cab.host.Key("w", 20);
        Assert.InRange(colliders[0].motorTorque, torque - 1, torque + 1); // the same throttle, the same torque
        cab.host.Frames(15); // released: the bus coasts undriven
        Assert.Equal(0, colliders[3].motorTorque);
        // After release, the rear-right has no motor torque and the same 5000 brake torque as at a
        // standstill.
        Assert.Equal(5000, colliders[3].brakeTorque);

        cab.host.Slider("brake", 0.9f);
        cab.host.Frames(1);
        // One frame at 0.9 brake makes car.brake equal the drivetrain's co, trips ABS, puts
        // 300000000 brake torque on the front-right and shows dustLeft.
        Assert.Equal(cab.Drive.co, car.brake, 3);
        Assert.True(car.ABSTriggered);
        Assert.Equal(300000000, colliders[1].brakeTorque);
        Assert.Equal(0, colliders[3].motorTorque);
        Assert.True(cab["dustLeft"].activeSelf);

        Assert.False(cab["flashLight"].activeSelf);
        // The light flags are written straight onto CarController; one frame later the matching
        // objects follow, and clearing frontLightState hides flashLight again.
        car.frontLightState = true;
        cab.host.Frames(1);
        Assert.True(cab["flashLight"].activeSelf);
        Assert.False(cab["brakeLight"].activeSelf);
        car.frontLightState = false;
        car.brakeLightState = true;
        car.gearLightState = true;
        cab.host.Frames(1);
        Assert.False(cab["flashLight"].activeSelf);
        Assert.True(cab["brakeLight"].activeSelf);
        Assert.True(cab["gearLight"].activeSelf);
    }

    // prib's needles
    [Fact]
    public void PribMapsRpmTemperatureAndFuelOntoItsNeedles()
    {
        var cab = new Cab().PowerOn();
        prib p = Prib(cab);
        // Temperature bands, rising: the needle falls 7 degrees a frame while far off.
        foreach (var (tem, angle) in new[] { (35f, -3f), (60f, -10f), (70f, -20f), (80f, -36f), (90f, -58f), (100f, -77f) })
        {
            p.tem = tem;
            // Nine frames at 7 degrees a frame allow up to 63 degrees, more than the largest step
            // in the table, which is 22 from -36 to -58.
            cab.host.Frames(9);
            Assert.Equal(angle, Needle(cab, "dattem"), 0);
        }
        p.tem = 115; // above 110 the needle keeps its place
        cab.host.Frames(9);
        Assert.Equal(-77, Needle(cab, "dattem"), 0);
        // Dropping to 20 brings the needle back to exactly 0 within 6 frames, faster than the 42
        // degrees that 7-degree steps would cover from -77.
        p.tem = 20;
        cab.host.Frames(6);
        Assert.Equal(0, Needle(cab, "dattem"));

        p.bak = 150; // fuel: linear, a rising needle jumps, a falling one steps 7 degrees
        cab.host.Frames(1);
        // Half of the full 300 gives -42.5, half of -85, reached in a single frame.
        Assert.Equal(-42.5f, Needle(cab, "dattop"), 1);
        p.bak = 300;
        cab.host.Frames(1);
        // Going back to 300 moves the needle 7 degrees a frame, from -42.5 to -49.5; six more
        // frames would carry it past -85, so it must stop on the target.
        Assert.Equal(-49.5f, Needle(cab, "dattop"), 1);
        cab.host.Frames(6);
        Assert.Equal(-85, Needle(cab, "dattop"), 1);

        cab.host.Click("vkld", 80);
        cab.host.Frames(30);
        Assert.Equal(-90f * 800 / 2482, Needle(cab, "datmas"), 1);
        cab.host.Key("w", 40); // from 2620 rpm the needle holds
        Assert.True(cab.Drive.rpm > 2700);
        // 2620 rpm maps to about -95.0 on the linear scale, and 2700 would give about -97.9; the
        // range shows the needle holding near -95.
        Assert.InRange(Needle(cab, "datmas"), -95.01f, -92f);
    }

    // Compressors and unloader
    [Fact]
    public void CompressorsFillBelow7p8StopFrom8p2AndTheUnloaderReleases0p19()
    {
        var cab = new Cab().PowerOn();
        prib p = Prib(cab);
        cab.host.Frames(20);
        Assert.Equal(0, p.davl1); // only with the engine running
        cab.host.Click("vkld", 80);
        cab.Heard();
        int released = 0;
        bool filling = true;
        for (int i = 0; i < 360; i++)
        {
            float before = p.davl1, before2 = p.davl2;
            bool unload = p.sbros1;
            cab.host.Frames(1);
            // && binds tighter than ||, so below 7.8 the compressors always fill, from 8.2 they
            // never do, and in between they keep what they did the frame before.
            filling = before < 7.8f || before < 8.2f && filling;
            Assert.Equal(filling, p.davl1 > before + 0.01f);
            Assert.Equal(filling, p.davl2 > before2 + 0.01f);
            // sbros1 is set on the frame after davl1 reaches 8.2, unless that frame already
            // unloaded, so it lasts one frame; the unload takes 0.19 from both tanks, for example
            // 8.25 to 8.06, which is inside the band where filling stays off.
            Assert.Equal(before >= 8.2f && !unload, p.sbros1);
            if (unload)
            {
                released++;
                Assert.Equal(before - 0.19f, p.davl1, 2);
                Assert.Equal(before2 - 0.19f, p.davl2, 2);
                Assert.Contains("TormozOtp", cab.Heard());
            }
        }
        // The 360 frames hold exactly one unload, and davl1 ends inside the 7.8..8.2 band.
        Assert.Equal(1, released);
        Assert.InRange(p.davl1, 7.8f, 8.2f); // between 7.8 and 8.2 it stays off
    }

    // Air used by releasing the brake
    [Fact]
    public void ReleasingTheBrakeTakesTwoAndAHalfPercentPerUnitOnce()
    {
        var cab = new Cab().EngineRunning();
        prib p = Prib(cab);
        // Two rounds show the release cost repeats; 0.4 brake at 2.5 % per unit takes 1 %, hence
        // the factor 0.99.
        for (int n = 0; n < 2; n++)
        {
            cab.host.Slider("brake", 0.4f);
            cab.host.Frames(5);
            float before = p.davl1;
            // The air needle reads (davl1 * 27.125 + 7) * 0.99, so a davl1 of 8 gives (217 + 7) *
            // 0.99 = 221.76.
            Assert.Equal((before * 27.125f + 7) * 0.99f, cab["strelkadavl1"].transform.localEulerAngles.z, 1);
            cab.Heard();
            cab.host.Slider("brake", 0);
            // torn6 still reads 0.4 straight after the slider returns to 0.
            Assert.Equal(0.4f, p.torn6, 2);
            Assert.Equal(before * 0.99f, p.davl1, 2);
            Assert.Contains("TormozOtp", cab.Heard());
            float after = p.davl1;
            // Twenty frames later davl1 is unchanged and kompresor1 is off, so the cost is taken
            // once, not every frame.
            cab.host.Frames(20);
            Assert.Equal(after, p.davl1, 2);
            Assert.False(p.kompresor1);
        }
    }

    // Retarder delay t2
    [Fact]
    public void RetarderWaitsT2AfterItsButtonAndLetsGoAtOnce()
    {
        var cab = new Cab();
        cab.host.Click("retarder"); // refused without the key on
        Assert.False(cab.Knop2.knp22);
        cab.PowerOn();
        Drivetrain d = cab.Drive;
        for (int round = 0; round < 2; round++)
        {
            cab.host.Click("retarder");
            Assert.True(cab.Knop2.knp22);
            int frames = 0;
            // The cap of 100 frames keeps an engagement that never comes from looping forever, and
            // the range check then fails.
            while (!d.ko && frames < 100)
            {
                cab.host.Frames(1);
                frames++;
            }
            Assert.InRange(frames, 48, 53); // t2 = 1 s
            Assert.True(Sound(cab).retarderf);
            cab.Heard();
            // A second click lets go within one frame, with no delay, and plays retarderoff.
            cab.host.Click("retarder");
            cab.host.Frames(1);
            Assert.False(d.ko);
            Assert.Contains("retarderoff", cab.Heard());
        }
    }

    // The gear the gas pedal engages
    [Fact]
    public void GasPedalEngagesTheStartGearOfTheSelector()
    {
        var cab = new Cab().PowerOn();
        Drivetrain d = cab.Drive;
        cab.host.Click("vkld", 80);
        cab.host.Button("D");
        cab.host.Key("w", 3);
        Assert.True(Prib(cab).knp50); // air not up yet: blocked
        Assert.Equal(1, d.gear);
        cab.host.Frames(400);
        // Each pair maps a selector label to the gear the pedal engages; the gear stays 1 until
        // then, and R engages 0.
        foreach (var (label, gear) in new[] { ("N", 1), ("1", 2), ("2", 3), ("3", 4), ("D", 2), ("R", 0) })
        {
            cab.host.Button("N");
            cab.host.Button(label);
            Assert.Equal(1, d.gear);
            cab.host.Key("w", 3);
            Assert.Equal(gear, d.gear);
        }
        // In R the zad material shows gabvkl, and 30 frames of pedal move Z back by more than 0.1.
        Assert.Equal("gabvkl", cab.Material("zad"));
        float z = Z(cab);
        cab.host.Key("w", 30);
        Assert.True(Z(cab) < z - 0.1f); // reverse
    }

    // Starting and stopping
    [Fact]
    public void EngineStartsOnlyWithKeyAndNeutralAndStopsToExactlyZero()
    {
        var cab = new Cab();
        Drivetrain d = cab.Drive;
        // Starting needs both the key on and N; each refusal leaves rpm at 0 and plays no
        // startEngine.
        cab.host.Click("vkld", 80);
        Assert.Equal(0, d.rpm); // key off
        cab.PowerOn();
        cab.host.Button("D");
        cab.Heard();
        cab.host.Click("vkld", 80);
        Assert.Equal(0, d.rpm); // not in N
        Assert.DoesNotContain("startEngine", cab.Heard());
        cab.host.Button("N");
        cab.host.Click("vkld", 40); // let go before it catches at 350 rpm
        Assert.InRange(d.rpm, 100, 350);
        cab.host.Frames(60);
        Assert.Equal(0, d.rpm);
        Assert.True(d.so);
        cab.host.Click("vkld", 80);
        cab.host.Frames(30);
        Assert.Equal(800, d.rpm);
        cab.host.Click("vikld");
        cab.host.Frames(1);
        Assert.True(d.so); // the stop button cuts the fuel at once
        cab.host.Frames(100);
        Assert.Equal(0f, d.rpm);
    }

    // Shifting in D, and the shift code
    [Fact]
    public void DShiftsOnRpmAndCodesTheShiftBeforeTriggeringIt()
    {
        var cab = new Cab().EngineRunning();
        Drivetrain d = cab.Drive;
        cab.host.Button("D");
        cab.host.Slider("gas", 1);
        var trace = new List<(int gear, int perekl, bool triggered, float rpm)>();
        // Full gas until gear 4 above 13 speed with vo positive, then braking at 0.5; the loop
        // ends after 800 frames or once four traced frames are in gear 1.
        for (int i = 0; i < 800 && trace.Count(t => t.gear == 1) < 4; i++)
        {
            if (d.gear == 4 && d.velo > 13 && d.vo > 0)
            {
                cab.host.Slider("gas", 0);
                cab.host.Slider("brake", 0.5f);
            }
            cab.host.Frames(1);
            trace.Add((d.gear, d.perekl, d.shiftTriggered, d.rpm));
        }
        int ups = 0, downs = 0, triggers = 0, from = 1;
        // On a triggered frame perekl must match the frame before and encode 10 * (from - 1) +
        // (gear - 1), so 3 to 2 gives 21; upshifts from gear 2 or higher need rpm above 2150, and
        // downshifts into gear 2 or higher need rpm below 1150.
        for (int i = 1; i < trace.Count; i++)
        {
            var (gear, perekl, triggered, _) = trace[i];
            if (triggered)
            {
                triggers++;
                Assert.Equal(perekl, trace[i - 1].perekl);
                Assert.Equal(10 * (from - 1) + (gear - 1), perekl);
            }
            if (gear == trace[i - 1].gear) continue;
            from = trace[i - 1].gear;
            if (gear > from && from >= 2) { ups++; Assert.True(trace[i - 1].rpm > 2150); }
            if (gear < from && gear >= 2) { downs++; Assert.True(trace[i - 1].rpm < 1150); }
        }
        Assert.Equal(2, ups);   // 2-3, 3-4
        Assert.Equal(2, downs); // 4-3, 3-2
        Assert.Equal(6, triggers); // with 1-2 and 2-1
    }

    // Braking
    [Fact]
    public void BrakingSlowsByItsDemandAndStopsAtZero()
    {
        var cab = new Cab().EngineRunning();
        Drivetrain d = cab.Drive;
        cab.host.Button("D");
        cab.host.Slider("gas", 1);
        cab.host.Frames(150);
        cab.host.Slider("gas", 0);
        cab.host.Slider("brake", 0.3f);
        float v = d.velo;
        cab.host.Frames(20);
        float light = v - d.velo;
        cab.host.Slider("brake", 0.9f);
        v = d.velo;
        cab.host.Frames(20);
        // Three times the brake demand must slow the bus over 2.5 times as much in 20 frames.
        Assert.True(v - d.velo > 2.5f * light);
        // While braking to a stop, the speed never rises and never drops below 0.
        for (int i = 0; i < 100; i++)
        {
            v = d.velo;
            cab.host.Frames(1);
            Assert.InRange(d.velo, 0, v);
        }
        float z = Z(cab);
        cab.host.Frames(20);
        Assert.Equal(0, d.velo);
        // Both velo values read exactly 0 and Z stays put, so the stopped bus does not creep.
        Assert.Equal(0, cab.host.scene.drt.GetComponent<CarDynamics>().velo);
        Assert.Equal(z, Z(cab));
        Assert.Equal(1, d.gear); // braking below 850 rpm drops to gear 1
    }

    // Each wheel's knock is capped in its own value
    [Fact]
    public void SuspensionKnocksCapTheirOwnValues()
    {
        var cab = new Cab().EngineRunning();
        SoundController s = Sound(cab);
        cab.host.Button("D");
        cab.host.Slider("gas", 1);
        // Keeps the peak of each wheel's koldavl1 and of the two koldavl inputs over the run to Z
        // 36.
        float pp = 0, pl = 0, plIn = 0, zpIn = 0, zp = 0, zl = 0;
        while (Z(cab) < 36)
        {
            cab.host.Frames(1);
            pp = Mathf.Max(pp, s.ppkoldavl1);
            pl = Mathf.Max(pl, s.plkoldavl1);
            zp = Mathf.Max(zp, s.zpkoldavl1);
            zl = Mathf.Max(zl, s.zlkoldavl1);
            plIn = Mathf.Max(plIn, s.plkoldavl);
            zpIn = Mathf.Max(zpIn, s.zpkoldavl);
        }
        Assert.True(plIn > 0.04f && zpIn > 0.04f); // the bump reached both axles
        // Only pp passes 0.03, even though pl and zp had inputs over 0.04.
        Assert.True(pp > 0.03f);
        Assert.True(pl <= 0.01f);
        Assert.True(zp <= 0.01f);
        Assert.True(zl <= 0.01f);
    }
}
