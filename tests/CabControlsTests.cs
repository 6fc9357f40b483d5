/*
 * Drives the cab's controls end to end: each test builds a fresh Cab, feeds clicks, drags,
 * scrolls, key presses and frames through its host, then reads back what the scene shows, such as
 * material names, local angles and positions, light and renderer flags, animation states, fields
 * of knop1, knop2 and Drivetrain, and the sounds logged in AudioSource.Played. Cab.Heard empties
 * that log, so each sound assertion sees only what started since the previous call. The Watch
 * component counts frames in which a condition held, so that blinking and held sounds are checked
 * as frame counts rather than as one exact state.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The cab's switches, stalks, levers and lamps (knop1, knop2, prib, SoundController), driven
/// through the host as a player would.
/// </summary>
public class CabControlsTests
{
    /// <summary>Counts the frames, from LateUpdate, in which a condition held.</summary>
    class Watch : MonoBehaviour
    {
        public Func<bool> when;
        /// <summary>
        /// Grows by one for each LateUpdate in which when returned true; when must be set before
        /// the first frame runs, or the call fails.
        /// </summary>
        public int seen;
        void LateUpdate() { if (when()) seen++; }
    }

    /// <summary>
    /// Returns how many of the frames that act runs satisfied when; the watch is added before act
    /// so that act's first frame is counted too.
    /// </summary>
    static int FramesWhile(Func<bool> when, Action act)
    {
        Watch w = new GameObject("watch").AddComponent<Watch>();
        w.when = when;
        act();
        // The count is read right after act returns, and the watch is disabled rather than
        // removed, so it stays in the scene for the rest of the test.
        w.enabled = false;
        return w.seen;
    }

    /// <summary>A loop the player hears now.</summary>
    static bool Audible(string clip) => Cab.Loop(c => c == clip) > 0.01f;

    /// <summary>
    /// Local values: the Transform stub wraps angles into [0, 360), so a lever turned a little
    /// below zero reads near 360, as the 297, 310 and 329 degrees below do.
    /// </summary>
    static Vector3 Turned(Cab cab, string name) => cab[name].transform.localEulerAngles;
    static Vector3 At(Cab cab, string name) => cab[name].transform.localPosition;

    /// <summary>
    /// Performs only the first drag of PowerOn: the key is pulled but not turned, so knop2.sf still
    /// reads 1; Heard then drops the master-switch sounds so later sound checks start empty.
    /// </summary>
    static Cab MasterOn()
    {
        var cab = new Cab();
        cab.host.Drag("kluch", 0, -6);
        cab.Heard();
        return cab;
    }

    [Fact]
    public void IgnitionKey_MasterSwitchThenKeyBandLightsThePanel()
    {
        var cab = new Cab();
        Assert.False(cab.Knop2.knp49);
        cab.host.Drag("kluch", 0, -6);
        Assert.True(cab.Knop2.knp49);
        // The key moves 0.0025 units per pixel of drag: 6 pixels down from 3.57106 gives 3.55606.
        Assert.Equal(3.57106f - 6 * 0.0025f, At(cab, "kluch").y, 4);
        Assert.Contains("massa", cab.Heard());
        Assert.Equal("gabvikl", cab.Material("gabar"));

        // Turning the key 8 pixels takes it to about 46.2 degrees about z, where knop2.sf reads 3;
        // the two frames let lamps and lights follow.
        cab.host.Drag("kluch", -8, 0);
        cab.host.Frames(2);
        Assert.Equal(46.21626f, Turned(cab, "kluch").z, 3);
        Assert.Equal(3, cab.Knop2.sf);
        Assert.Equal("gabvkl", cab.Material("gabar"));
        Assert.Equal("gabvkl", cab.Material("blig"));
        Assert.Equal("vkl2", cab.Material("svkb"));
        Assert.True(cab["b1"].light.enabled);
        Assert.True(cab["b2"].light.enabled);
    }

    [Fact]
    public void GearSelector_ClickAndScreenButtonSetTheGear()
    {
        var cab = new Cab();
        // Clicked before the master switch is on, pd keeps its vikl material.
        cab.host.Click("pd");
        Assert.Equal("vikl", cab.Material("pd"));
        cab.host.Drag("kluch", 0, -6);
        // Drops the master-switch sound so that the KnopKPP checks below see only the gear
        // buttons.
        cab.Heard();

        cab.host.Click("p2");
        cab.host.Frames(1);
        Assert.Equal(2, cab.Drive.gar);
        Assert.Equal("vkl1", cab.Material("p2"));
        Assert.Equal("vikl", cab.Material("pd"));
        // Positions are compared exactly with knop2's stored vectors, since struct equality on
        // Vector3 compares each field with no tolerance.
        Assert.Equal(cab.Knop2.Pv20, At(cab, "p2"));
        Assert.Equal(cab.Knop2.PvD1, At(cab, "pd"));
        Assert.Contains("KnopKPP", cab.Heard());

        // The on-screen R button sets 6 in both knop2.ga and Drivetrain.gar, puts pr at PvR0, and
        // moves p2 from Pv20 to Pv21.
        cab.host.Button("R");
        cab.host.Frames(1);
        Assert.Equal(6, cab.Knop2.ga);
        Assert.Equal(6, cab.Drive.gar);
        Assert.Equal("vkl1", cab.Material("pr"));
        Assert.Equal(cab.Knop2.PvR0, At(cab, "pr"));
        Assert.Equal(cab.Knop2.Pv21, At(cab, "p2"));
        Assert.Contains("KnopKPP", cab.Heard());
    }

    [Fact]
    public void CabAndSaloonLights_SwitchOnAndOffWithClicks()
    {
        var cab = MasterOn();
        // Each tuple holds a switch, the light it enables and the lamp whose material shows it;
        // Heard must equal knopnag alone, so each click plays exactly one sound.
        foreach (var (button, light, lamp) in new[] { ("svkb", "kab1", "lampkabin"), ("svsl3", "sal3", "lampsalon3"),
            ("svsl2", "sal2", "lampsalon2"), ("svsl1", "sal1", "lampsalon1") })
        {
            cab.host.Click(button);
            Assert.True(cab[light].light.enabled, light);
            Assert.Equal("lampvkl", cab.Material(lamp));
            Assert.Equal("vkl1", cab.Material(button));
            // svsl1 tilts to 292.51 degrees, the other three to 286.54; precision 2 compares both
            // values rounded to two decimals.
            Assert.Equal(button == "svsl1" ? 292.5143f : 286.5386f, Turned(cab, button).x, 2);
            Assert.Equal("knopnag vol 1", cab.Heard());
        }
        // A second click on svkb switches its light off, leaves the switch at 284.54 degrees and
        // plays knopotp instead of knopnag.
        cab.host.Click("svkb");
        Assert.False(cab["kab1"].light.enabled);
        Assert.Equal("lampvikl", cab.Material("lampkabin"));
        Assert.Equal(284.5394f, Turned(cab, "svkb").x, 2);
        Assert.Equal("knopotp vol 1", cab.Heard());
    }

    [Fact]
    public void Indicators_KeyBlinksOneSide_HazardBlinksBoth()
    {
        var cab = MasterOn();
        // Q moves the stalk podrul to 165 degrees about z; the second Q below returns it to 180.
        cab.host.Key("q");
        cab.host.Frames(1);
        Assert.Equal(165, Turned(cab, "podrul").z, 2);
        int left = 0, right = 0, lamp = 0, dark = 0;
        // Over 60 frames left counts frames with povl lit and dark those without, so both above
        // zero shows blinking; right must stay 0, and klamppov must be lit in as many frames as
        // povl.
        for (int i = 0; i < 60; i++)
        {
            cab.host.Frames(1);
            if (cab.Material("povl") == "gabvkl") left++; else dark++;
            if (cab.Material("povp") == "gabvkl") right++;
            if (cab.Material("klamppov") == "vkl1") lamp++;
        }
        Assert.True(left > 0 && dark > 0 && right == 0 && lamp == left, $"{left} {dark} {right} {lamp}");
        string heard = cab.Heard();
        Assert.Contains("PovON", heard);
        Assert.Contains("PovOFF", heard);

        cab.host.Key("q");
        cab.host.Frames(1);
        Assert.Equal(180, Turned(cab, "podrul").z, 2);

        // The hazard button is checked in x right after the click, at -0.4577091, and after the 60
        // frames, at -0.4586309.
        cab.host.Click("avar");
        Assert.Equal(-0.4577091f, At(cab, "avar").x, 5);
        int both = FramesWhile(() => cab.Material("povl") == "gabvkl" && cab.Material("povp") == "gabvkl"
            && cab.Material("avar") == "vkl1", () => cab.host.Frames(60));
        // Between 20 and 40 of 60 frames, about half, have both sides and avar lit together, so
        // they blink in step.
        Assert.InRange(both, 20, 40);
        Assert.Equal(-0.4586309f, At(cab, "avar").x, 5);
    }

    [Fact]
    public void HighBeam_KeyFOnStalkSidewaysOff()
    {
        var cab = MasterOn();
        // F turns the stalk about y, not z as Q and E do: 195 against 180 at neutral.
        cab.host.Key("f");
        cab.host.Frames(1);
        Assert.Equal(195, Turned(cab, "podrul").y, 2);
        Assert.Equal("gabvkl", cab.Material("dalnii"));
        Assert.Equal("vkl1", cab.Material("klamdaln"));
        Assert.True(cab["d1"].light.enabled && cab["d2"].light.enabled);

        // Dragging ruch 6 pixels in x brings y back to 180 and turns off everything F lit; two
        // frames let the lamps follow.
        cab.host.Drag("ruch", 6, 0);
        cab.host.Frames(2);
        Assert.Equal(180, Turned(cab, "podrul").y, 2);
        Assert.Equal("gabvikl", cab.Material("dalnii"));
        Assert.Equal("vikl", cab.Material("klamdaln"));
        Assert.False(cab["d1"].light.enabled || cab["d2"].light.enabled);
    }

    [Fact]
    public void Doors_ButtonsPlayDoorClipsAndHoldTheDoorBrake()
    {
        var cab = new Cab().EngineRunning();
        Assert.Equal(0, cab.Drive.co);
        // Each tuple holds an open button, a close button, a door and its clip; closing right
        // after opening, with no frame between, leaves the clip enabled and flips only the sign of
        // its speed.
        foreach (var (open, close, door, clip) in new[] { ("dvr10", "dvr9", "dvrm1", "dvm1"), ("dvr8", "dvr1", "dvrm2", "dvm2"),
            ("dvr2", "dvr7", "dvrm3", "dvm1"), ("dvr6", "dvr3", "dvrm5", "dvm1") })
        {
            cab.host.Click(open);
            AnimationState s = cab[door].animation[clip];
            Assert.True(s.enabled && s.speed == 0.65f, open);
            cab.host.Click(close);
            Assert.True(s.enabled && s.speed == -0.65f, close);
        }
        cab.host.Frames(60);
        string heard = cab.Heard();
        // Doors 3 and 4 have two motors each, both heard opening and closing.
        Assert.Equal(4, Regex.Matches(heard, "dvr3A2 vol").Count);
        Assert.Equal(4, Regex.Matches(heard, "dvr3A vol").Count);

        cab.host.Click("dvr4");
        cab.host.Frames(2);
        Assert.Equal("vkl1", cab.Material("klamdvr"));
        Assert.Equal(1, cab.Drive.co);
        Assert.Contains("dvr3A2", cab.Heard());
        cab.host.Click("dvr5");
        cab.host.Frames(2);
        Assert.Equal("vikl", cab.Material("klamdvr"));
        Assert.Equal(0, cab.Drive.co);
        Assert.Contains("dvr3A", cab.Heard());
        // Only the sign is checked: after dvr5 the dvm2 clip of dvrm6 runs with negative speed, as
        // the close buttons above set.
        Assert.True(cab["dvrm6"].animation["dvm2"].speed < 0);
    }

    [Fact]
    public void Wipers_ScrollSetsModeAndTheyWipeOnlyWithMasterSwitch()
    {
        var cab = new Cab();
        knop1 k = cab.host.scene.knp.GetComponent<knop1>();
        // The mode changes without power: sp becomes 1 at once, but the dvorm11 clip stays off for
        // 5 frames and starts only in the frame after the master switch goes on.
        cab.host.Scroll("ruch", 1);
        Assert.Equal(1, k.sp);
        Assert.Equal(297.3568f, Turned(cab, "dvornik").x, 2);
        Assert.Contains("ruchsteckl", cab.Heard());
        cab.host.Frames(5);
        Assert.False(cab["dvornikm1"].animation["dvorm11"].enabled);

        cab.host.Drag("kluch", 0, -6);
        cab.host.Frames(1);
        Assert.True(cab["dvornikm1"].animation["dvorm11"].enabled);
        Assert.True(cab["dvornikm3"].animation["dvorm22"].enabled);

        cab.Heard();
        // One notch back sets sp to 0 at once; the dvornik angle is read after a frame, 329.70
        // against 297.36 in mode 1.
        cab.host.Scroll("ruch", -1);
        Assert.Equal(0, k.sp);
        cab.host.Frames(1);
        Assert.Equal(329.7018f, Turned(cab, "dvornik").x, 2);
        Assert.Contains("ruchsteckl", cab.Heard());
    }

    [Fact]
    public void Handbrake_DragPullsLeverLightsLampAndBrakes()
    {
        var cab = new Cab().EngineRunning();
        cab.Heard();
        // A drag of -40 in y turns ruchnik to 80 degrees, and Drivetrain.co reads 80 × 0.01111 =
        // 0.8888; a drag of +40 returns both to 0.
        cab.host.Drag("ruchnik", 0, -40);
        Assert.Equal(80, Turned(cab, "ruchnik").x, 2);
        Assert.Equal("vkl1", cab.Material("klamruch"));
        Assert.Equal(80 * 0.01111f, cab.Drive.co, 4);
        Assert.Contains("RuchnikNag", cab.Heard());

        cab.host.Drag("ruchnik", 0, 40);
        Assert.Equal(0, Turned(cab, "ruchnik").x, 2);
        Assert.Equal("vikl", cab.Material("klamruch"));
        Assert.Equal(0, cab.Drive.co);
        Assert.Contains("RuchnikOtp", cab.Heard());
    }

    [Fact]
    public void VentWindowAndSunBlind_DragWithTheirSounds()
    {
        var cab = new Cab();
        // The first 150 pixels move the window from 1.459279 to 1.159279 in z, and Fortochkadvg is
        // heard only while the drag runs; 50 more pixels move it just 0.05, to 1.109443, and play
        // Fortochkaotk.
        int moving = FramesWhile(() => Audible("Fortochkadvg"), () => cab.host.Drag("fortoch", -150, 0));
        Assert.True(moving > 0);
        Assert.Equal(1.459279f - 0.3f, At(cab, "fortoch").z, 4);
        Assert.False(Audible("Fortochkadvg"));
        cab.host.Drag("fortoch", -50, 0);
        Assert.Equal(1.109443f, At(cab, "fortoch").z, 4);
        Assert.Contains("Fortochkaotk", cab.Heard());

        // Dragging shtorka by -30 in y brings it to 4.75, with roolvit heard while it rolls and
        // roolend logged after; dragging the handle ruchshtor by -7 sets shtorka to 4.85 and plays
        // roolzak.
        int rolling = FramesWhile(() => Audible("roolvit"), () => cab.host.Drag("shtorka", 0, -30));
        Assert.True(rolling > 0);
        Assert.Equal(4.75f, At(cab, "shtorka").y, 3);
        Assert.Contains("roolend", cab.Heard());
        cab.host.Drag("ruchshtor", 0, -7);
        Assert.Equal(4.85f, At(cab, "shtorka").y, 3);
        Assert.Equal(4.037752f, At(cab, "ruchshtor").y, 4);
        Assert.Contains("roolzak", cab.Heard());
    }

    [Fact]
    public void RockerSwitches_FanKnobAndUb()
    {
        // PowerOn and two frames give each switch its vkl2 material before any click; each click
        // then sets vkl1, its own x angle, and plays knopnag alone.
        var cab = new Cab().PowerOn();
        cab.host.Frames(2);
        cab.Heard();
        foreach (var (button, x) in new[] { ("poze", 286.158f), ("knop", 286.158f), ("knop1", 286.158f),
            ("venk", 305f), ("vens", 320.5165f), ("vbus", 283.4396f) })
        {
            Assert.Equal("vkl2", cab.Material(button));
            cab.host.Click(button);
            Assert.Equal("vkl1", cab.Material(button));
            Assert.Equal(x, Turned(cab, button).x, 2);
            Assert.Equal("knopnag vol 1", cab.Heard());
        }
        // A second click on vbus turns it about y, to 30.73 degrees, and plays knopotp.
        cab.host.Click("vbus");
        Assert.Equal(30.72961f, Turned(cab, "vbus").y, 2);
        Assert.Equal("knopotp vol 1", cab.Heard());

        // Two scroll notches over ventr set its x angle to 20 degrees.
        cab.host.Scroll("ventr", 2);
        Assert.Equal(20, Turned(cab, "ventr").x, 2);

        cab.host.Click("ub");
        Assert.False(cab["ru"].renderer.enabled || cab["si"].renderer.enabled);
    }

    [Fact]
    public void Horn_SoundsWhileHeld()
    {
        var cab = new Cab();
        // 19 to 21 of the 20 held frames allows one frame's lag at either end; one frame after
        // release the loop must be silent.
        int loud = FramesWhile(() => Audible("signaldlt"), () => cab.host.Click("sign", 20));
        Assert.InRange(loud, 19, 21);
        Assert.Equal("signalnag vol 1", cab.Heard());
        cab.host.Frames(1);
        Assert.False(Audible("signaldlt"));
    }

    [Fact]
    public void KeyAngleBands_WrittenIntoKnop2Sf()
    {
        var cab = MasterOn();
        Assert.Equal(1, cab.Knop2.sf);
        // Drags add to where the key stands: -3 then -2 pixels reach 0.68 and 46.2 degrees, and 8
        // back lands at 310.73, which is -49.27 wrapped into [0, 360); gabar is lit from band 2
        // and b1 from band 3.
        foreach (var (dx, angle, band) in new[] { (-3f, 0.6796868f, 2), (-2f, 46.21626f, 3), (8f, 310.7338f, 1) })
        {
            cab.host.Drag("kluch", dx, 0);
            cab.host.Frames(2);
            Assert.Equal(angle, Turned(cab, "kluch").z, 3);
            Assert.Equal(band, cab.Knop2.sf);
            Assert.Equal(band > 1 ? "gabvkl" : "gabvikl", cab.Material("gabar"));
            Assert.Equal(band > 2, cab["b1"].light.enabled);
        }
    }

    [Fact]
    public void ColumnStops_WrittenIntoKnop2ShAndSk()
    {
        var cab = MasterOn();
        Assert.Equal(1, cab.Knop2.sh);
        Assert.Equal(1, cab.Knop2.sk);
        // One E from 165 goes straight to 195 with sh 2, and a second E returns to 180 with sh 1.
        foreach (var (key, z, sh) in new[] { ("q", 165, 3), ("e", 195, 2), ("e", 180, 1) })
        {
            cab.host.Key(key);
            cab.host.Frames(1);
            Assert.Equal(z, Turned(cab, "podrul").z, 2);
            Assert.Equal(sh, cab.Knop2.sh);
        }
        // F toggles about y: the first press gives 195 with sk 2, the second 180 with sk 1.
        foreach (var (y, sk) in new[] { (195, 2), (180, 1) })
        {
            cab.host.Key("f");
            cab.host.Frames(1);
            Assert.Equal(y, Turned(cab, "podrul").y, 2);
            Assert.Equal(sk, cab.Knop2.sk);
        }
    }

    [Fact]
    public void Stalk_RightIndicatorSetsAgainAfterReturningToNeutral()
    {
        var cab = MasterOn();
        // knp24 is checked false right after a down-and-back pair with no frame run, and true only
        // after another down drag followed by two frames.
        cab.host.Drag("ruch", 0, 6);
        cab.host.Drag("ruch", 0, -6);
        Assert.False(cab.Knop2.knp24);
        cab.host.Drag("ruch", 0, 6);
        cab.host.Frames(2);
        Assert.True(cab.Knop2.knp24);
        Assert.Equal(195, Turned(cab, "podrul").z, 2);
        Assert.Equal(2, cab.Knop2.sh);
        Assert.True(FramesWhile(() => cab.Material("povp") == "gabvkl", () => cab.host.Frames(60)) > 0);
    }

    [Fact]
    public void RightIndicator_CancelledBySteeringBack_ESwitchesItOnAgain()
    {
        var cab = new Cab().EngineRunning();
        // knp24 is still true after 40 frames of D, and false after 20 frames of A and one more
        // frame; a later E sets it again and puts podrul back at 195.
        cab.host.Key("e");
        cab.host.Key("d", 40);
        Assert.True(cab.Knop2.knp24);
        cab.host.Key("a", 20);
        cab.host.Frames(1);
        Assert.False(cab.Knop2.knp24);
        Assert.Equal(180, Turned(cab, "podrul").z, 2);

        cab.host.Key("e");
        cab.host.Frames(1);
        Assert.True(cab.Knop2.knp24);
        Assert.Equal(195, Turned(cab, "podrul").z, 2);
        Assert.True(FramesWhile(() => cab.Material("povp") == "gabvkl", () => cab.host.Frames(60)) > 0);
    }
}
