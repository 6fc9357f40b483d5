/*
 * Works the scene scripts outside the cab through the host, checking materials, light flags,
 * animation states and the maz drivetrain's gear after keys, clicks and console commands. Each
 * test gets a fresh Cab from the field initialiser, since xUnit creates a new instance per test,
 * so lamps, doors and gear start over every time. Pressed and Raised tell a panel button's state
 * by its exact local height, and Blinks watches a material across svet's blink interval.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The scripts outside the cab: svet, the torches, Anime and the maz's panel.</summary>
public class SceneScriptsTests
{
    readonly Cab cab = new Cab();
    Host Host => cab.host;
    bool Lit(string name) => cab[name].light.enabled;
    AnimationState Clip(string door, string clip) => cab["maz/" + door].animation[clip];
    /// <summary>
    /// Reads gar from the Drivetrain the host finds at maz/Drivetrain.
    /// </summary>
    int Gear => ((Drivetrain)Host.Component("maz/Drivetrain")).gar;

    // panel's two button heights (buttons other than 8 and 9): pressed in, raised.
    bool Pressed(string knp) => Math.Abs(cab["maz/" + knp].transform.localPosition.y - 0.1751635f) < 1e-6f;
    bool Raised(string knp) => Math.Abs(cab["maz/" + knp].transform.localPosition.y - 0.1761586f) < 1e-6f;

    /// <summary>The material holds through most of svet's 2 s blink interval, then changes.</summary>
    bool Blinks(string name)
    {
        string before = cab.Material(name);
        // Ninety frames without change, then a change by frame 105, fit a 2 s interval at about 50
        // frames a second; a material that never changes gives false.
        for (int frame = 0; frame < 90; frame++)
        {
            Host.Frames(1);
            if (cab.Material(name) != before) return false;
        }
        Host.Frames(15);
        return cab.Material(name) != before;
    }

    [Fact]
    public void HallLightsFollowTheirKeys()
    {
        // Two presses of l reach the state with g1 on and bs1 lit; each other key then switches
        // its own group.
        Host.Key("l");
        Host.Key("l");
        Assert.Equal("vkl", cab.Material("svet/g1"));
        Assert.True(Lit("svet/bs1"));
        Host.Key(";");
        Assert.True(Lit("svet/ds1"));
        Assert.Equal("vkl", cab.Material("svet/ds3"));
        Host.Key(".");
        Assert.True(Blinks("svet/pp1"));
        Host.Key("k");
        Assert.Equal("vkl1", cab.Material("svet/k1"));
        Assert.True(Lit("svet/k2"));
        Host.Key("'");
        Assert.Equal("vkl1", cab.Material("svet/s1"));
        Assert.True(Lit("svet/s7"));
    }

    [Fact]
    public void LCyclesThreeHallStatesAndDaySconcesTakeOverTheNightOnes()
    {
        // l cycles through three states: g2 alone, then g1 with bs1, then everything off, and back
        // to g2.
        Host.Key("l");
        Assert.Equal("vkl", cab.Material("svet/g2"));
        Assert.Equal("vikl", cab.Material("svet/g1"));
        Assert.False(Lit("svet/bs1"));
        Host.Key("l");
        Assert.Equal("vkl", cab.Material("svet/g1"));
        Assert.True(Lit("svet/bs1"));
        // In the g1 state, the first ; darkens bs1 and the second lights it again with ds1 dark.
        Host.Key(";");
        Assert.False(Lit("svet/bs1"));
        Host.Key(";");
        Assert.True(Lit("svet/bs1"));
        Assert.False(Lit("svet/ds1"));
        Host.Key("l");
        Assert.Equal("vikl", cab.Material("svet/g1"));
        Assert.Equal("vikl", cab.Material("svet/g2"));
        Assert.False(Lit("svet/bs1"));
        Host.Key("l");
        Assert.Equal("vkl", cab.Material("svet/g2"));
    }

    [Fact]
    public void LightMusicModesExcludeEachOther()
    {
        // . and , blink the pp and pl groups, each stopping the other; / blinks both in step, and
        // a second / stops them off.
        Host.Key(".");
        Assert.True(Blinks("svet/pp1"));
        Assert.False(Blinks("svet/pl1"));
        Host.Key(",");
        Assert.True(Blinks("svet/pl3"));
        Assert.False(Blinks("svet/pp3"));
        Assert.Equal("vikl", cab.Material("svet/pp3"));
        Host.Key("/");
        Assert.True(Blinks("svet/pp2"));
        Assert.Equal(cab.Material("svet/pp2"), cab.Material("svet/pl2"));
        Host.Key("/");
        Assert.False(Blinks("svet/pp2"));
        Assert.Equal("vikl", cab.Material("svet/pl2"));
    }

    [Fact]
    public void TorchesStartOffAndToggleOnTheirKeys()
    {
        // g lights salon/fonarik alone; after f and h all three are lit, and a second round turns
        // them all off.
        string[] torches = { "salon/fonarik", "salon2/fonarik", "night/fonarik" };
        Assert.All(torches, t => Assert.False(Lit(t)));
        Host.Key("g");
        Assert.True(Lit("salon/fonarik"));
        Assert.False(Lit("salon2/fonarik"));
        Host.Key("f");
        Host.Key("h");
        Assert.All(torches, t => Assert.True(Lit(t)));
        Host.Key("g");
        Host.Key("f");
        Host.Key("h");
        Assert.All(torches, t => Assert.False(Lit(t)));
    }

    [Fact]
    public void AnimeV1PlaysTheDoorClipAndV2RunsItBackwards()
    {
        AnimationState dvm1 = cab["Anime/Anime"].animation["dvm1"];
        // Console commands set Anime's flags: v1 plays dvm1 forward at speed 1, and v2 reverses it
        // at -1 from where it stands.
        Host.Run("set Anime v1 true");
        Host.Frames(20);
        Assert.True(dvm1.enabled);
        Assert.Equal(1, dvm1.speed);
        float forward = dvm1.time;
        Host.Run("set Anime v2 true");
        Host.Frames(5);
        Assert.True(dvm1.enabled);
        Assert.Equal(-1, dvm1.speed);
        Assert.True(dvm1.time < forward);
        // Back at its start, the clip runs backwards from its end when v1 plays it again.
        Host.Frames(30);
        Assert.False(dvm1.enabled);
        Host.Run("set Anime v1 true");
        Assert.True(dvm1.enabled);
        Assert.InRange(dvm1.time, 0.8f, 0.99f);
    }

    [Fact]
    public void PanelPicksTheMazGearAndWorksTheDoors()
    {
        // Gear 4 is already chosen at start, so knpb2 first makes knpb4 a real change of gear.
        Host.Click("maz/knpb2");
        Assert.Equal(2, Gear);
        Host.Click("maz/knpb4");
        // knpb6 leaves the gear at 4 and starts the first door group's clips, dvm1 and dvz1.
        Host.Click("maz/knpb6");
        Assert.Equal(4, Gear);
        Assert.True(Pressed("knp4"));
        Assert.All(new[] { "knp1", "knp2", "knp3", "knp5" }, k => Assert.True(Raised(k)));
        Assert.True(Clip("dvrm1", "dvm1").enabled);
        Assert.True(Clip("dvrz1", "dvz1").enabled);

        // knpb14 starts the other groups' clips at speed -1; after 60 frames, knpb15 runs them
        // forward at 1.
        Host.Click("maz/knpb14");
        AnimationState[] others = { Clip("dvrm2", "dvm2"), Clip("dvrz3", "dvz3"), Clip("dvrm4", "dvm4"), Clip("dvrz6", "dvz6") };
        Assert.All(others, c => Assert.True(c.enabled && c.speed == -1));
        Host.Frames(60);
        Host.Click("maz/knpb15");
        Assert.All(others, c => Assert.True(c.enabled && c.speed == 1));
    }

    [Fact]
    public void DoorGroupAlternatesReversedAndForwardOnlyOnItsArmedButton()
    {
        AnimationState dvm1 = Clip("dvrm1", "dvm1");
        // knpb7 does nothing until knpb6 has played; a repeat knpb6 keeps dvm1 reversed with its
        // time still falling.
        Host.Click("maz/knpb7");
        Assert.False(dvm1.enabled);
        Host.Click("maz/knpb6");
        Assert.True(dvm1.enabled);
        Assert.Equal(-1, dvm1.speed);
        Assert.InRange(dvm1.time, 0.97f, 0.99f);
        Assert.True(Pressed("knp6") && Raised("knp7"));
        Host.Click("maz/knpb6");
        Assert.Equal(-1, dvm1.speed);
        Assert.InRange(dvm1.time, 0.93f, 0.95f);
        Host.Frames(60);
        Assert.False(dvm1.enabled);
        // Once the clip has stopped, knpb7 plays it forward from just past 0 and swaps which
        // button sits pressed.
        Host.Click("maz/knpb7");
        Assert.True(dvm1.enabled);
        Assert.Equal(1, dvm1.speed);
        Assert.InRange(dvm1.time, 0.01f, 0.03f);
        Assert.True(Pressed("knp7") && Raised("knp6"));
    }

    [Fact]
    public void OpenAllAndCloseAllPressOnlyGroupsTwoToFourThatNeedIt()
    {
        // After knpb10, dvrm3 already stands where knpb14 would put it, so knpb14 starts only
        // dvrm2 and dvrm5; knpb15 then runs all three forward but never dvrm1.
        Host.Click("maz/knpb6");
        Host.Click("maz/knpb10");
        Host.Frames(60);
        Assert.True(Raised("knp14") && Pressed("knp15"));
        Host.Click("maz/knpb14");
        Assert.True(Clip("dvrm2", "dvm2").enabled && Clip("dvrm5", "dvm3").enabled);
        Assert.False(Clip("dvrm3", "dvm3").enabled);
        Assert.True(Pressed("knp14") && Raised("knp15"));
        Host.Frames(60);
        Host.Click("maz/knpb15");
        Host.Frames(2);
        Assert.All(new[] { Clip("dvrm2", "dvm2"), Clip("dvrm3", "dvm3"), Clip("dvrm5", "dvm3") },
            c => Assert.True(c.enabled && c.speed == 1));
        Assert.False(Clip("dvrm1", "dvm1").enabled);
        Assert.True(Raised("knp14") && Pressed("knp15"));
    }
}
