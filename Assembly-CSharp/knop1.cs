/*
 * Poses a large set of cab objects every frame from state held on a sibling component found by the
 * type name "knop2". Each frame it writes sector codes for sf, sh and sk back to that component,
 * copies its flags and numeric inputs into its own fields, and then applies the results. Flags
 * pick between two fixed poses for many objects, and press and release edges play clip pairs
 * forward or backward. The integer knp selects at most one object to drag by scaled inputs with
 * clamping, and on release the object snaps to detents. A stepped mode value, sp, runs a group of
 * six clips back and forth on timers, and the sibling's knp49 flag, set here from sv, enables or
 * stops that group.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Update dereferences most GameObject fields without any check, so each object it uses must be
/// assigned in the Inspector. The fields are public so that Unity serializes them.
/// </summary>
[Serializable]
public class knop1 : MonoBehaviour
{
    /// <summary>
    /// Copied each frame from the sibling's knp1. Its value picks the single object that is posed
    /// or dragged this frame: 11 to 14 for the four switch poses, 15 for kluch, 17 for podrul, 18
    /// for ruchnik, 19 for fortoch, 20 for shtorka and 21 for ruchshtor. Group 1's press edge also
    /// sets it to 0 for the rest of that frame.
    /// </summary>
    public int knp;
    /// <summary>
    /// knp1 to knp4 mirror the sibling's knp3 to knp6. They choose the pose of svkb, svsl3, svsl2
    /// and svsl1, but only while knp is 11, 12, 13 or 14.
    /// </summary>
    public bool knp1;
    public bool knp2;
    public bool knp3;
    public bool knp4;
    /// <summary>
    /// Copied from the sibling's knp9 and used to choose between two local positions for avar.
    /// </summary>
    public int knp5;
    /// <summary>
    /// Latch for the sp == -1 timer. It is set when t2 is armed and cleared when that timer expires
    /// and sp returns to 0.
    /// </summary>
    public bool knp6;
    /// <summary>
    /// Direction of the six-clip cycle: false means the next pass plays forward from time 0, true
    /// means it plays backward from the clip's end.
    /// </summary>
    public bool knp7;
    /// <summary>
    /// Makes sure t4 is stamped only once per pass. It is set on the first forward entry and
    /// cleared on the first backward entry.
    /// </summary>
    public bool knp8;
    /// <summary>
    /// Number of cycles still allowed. Modes -1, 1 and 2.1 reset it to 1 every frame, while mode 0
    /// leaves it alone, so after the pass in progress ends it reaches 0 and the six clips stop.
    /// </summary>
    public int knp9;
    /// <summary>
    /// Playback speed used for the six clips, negated for the backward pass. The mode blocks set it
    /// to 0.5 in mode -1 and to 1 in modes 0, 1 and 2.1.
    /// </summary>
    public float knp10;
    /// <summary>
    /// knp11 to knp16 mirror the sibling's knp17 to knp22. knp11 to knp14 drive the four
    /// edge-triggered toggle groups, knp15 drives knop9 and knop10, and knp16 drives retarder.
    /// </summary>
    public bool knp11;
    public bool knp12;
    public bool knp13;
    public bool knp14;
    public bool knp15;
    public bool knp16;
    /// <summary>
    /// knp17 to knp19 mirror the sibling's knp23 to knp25, which the podrul release code writes
    /// one-hot. They snap podrul's z to 165, 195 or 180.
    /// </summary>
    public bool knp17;
    public bool knp18;
    public bool knp19;
    /// <summary>
    /// Set while podrul is dragged. It means the z detent in sh1 still has to be published to the
    /// sibling's knp23 to knp25 once the drag ends.
    /// </summary>
    public bool knp20;
    /// <summary>
    /// Mirrors the sibling's knp26 and selects podrul's y angle: 195 when true, 180 when false.
    /// </summary>
    public bool knp21;
    /// <summary>
    /// Set while podrul is dragged. It means the y detent in sk1 still has to be published to the
    /// sibling's knp26 once the drag ends.
    /// </summary>
    public bool knp22;
    /// <summary>
    /// knp23 to knp31 mirror the sibling's knp37 to knp45. Each chooses between two fixed poses for
    /// one object: poze, knop11, knop12, venk, vens, vbus, sign, vikld and vkld, in that order.
    /// </summary>
    public bool knp23;
    public bool knp24;
    public bool knp25;
    public bool knp26;
    public bool knp27;
    public bool knp28;
    public bool knp29;
    public bool knp30;
    public bool knp31;
    /// <summary>
    /// Mirrors the sibling's knp46. While it is true, the mouse scroll wheel rotates venr around x.
    /// </summary>
    public bool knp32;
    /// <summary>
    /// True while ruchshtor is pulled below y 4.01 in knp mode 21, and false when that mode is not
    /// active.
    /// </summary>
    public bool roolf2;
    /// <summary>
    /// bul, bul0, bul1 and bul2 are edge latches for toggle groups 1 to 4. True means the group is
    /// waiting for its flag to rise; false means it is waiting for the flag to fall. All start true
    /// in the constructor.
    /// </summary>
    public bool bul;
    public bool bul0;
    public bool bul1;
    public bool bul2;
    /// <summary>
    /// Counters for toggle groups 1 to 4, increased on every press and every release. An odd count
    /// plays the group's clips forward at 0.65 and an even count plays them backward from their
    /// end, so the first press gives 1 (forward) and the following release gives 2 (backward).
    /// </summary>
    public int drt1;
    public int drt2;
    public int drt3;
    public int drt4;
    public GameObject lamp60;
    /// <summary>
    /// Rotated opposite to knop2 by toggle group 1: 290 on press and 270 on release, while knop2
    /// gets 270 and 290.
    /// </summary>
    public GameObject b;
    /// <summary>
    /// A scene object whose x angle is set by Start and by toggle group 1. It is separate from the
    /// sibling component looked up with GetComponent("knop2").
    /// </summary>
    public GameObject knop2;
    public GameObject knop3;
    public GameObject knop4;
    public GameObject knop5;
    public GameObject knop6;
    public GameObject knop7;
    public GameObject knop8;
    public GameObject knop9;
    public GameObject knop10;
    public GameObject poze;
    public GameObject knop11;
    public GameObject knop12;
    public GameObject venk;
    public GameObject vens;
    public GameObject venr;
    public GameObject vkld;
    public GameObject vikld;
    public GameObject vbus;
    public GameObject svkb;
    public GameObject svsl3;
    public GameObject svsl2;
    public GameObject svsl1;
    public GameObject coll;
    public GameObject kluch;
    public GameObject avar;
    public GameObject podrul;
    public GameObject ruchnik;
    public GameObject fortoch;
    public GameObject shtorka;
    public GameObject ruchshtor;
    public GameObject dvornik;
    public GameObject dvornikm1;
    public GameObject dvornikm2;
    public GameObject dvorniks1;
    public GameObject dvornikm3;
    public GameObject dvornikm4;
    public GameObject dvorniks2;
    public GameObject retarder;
    public GameObject sign;
    /// <summary>
    /// Copied from the sibling each frame and used as offsets while kluch is dragged: z = sf + 12.5
    /// * sd and y = sv - 0.0025 * sa.
    /// </summary>
    public float sd;
    public float sa;
    /// <summary>
    /// Rest z angle and rest y position of kluch. They are stored only when knp is not 15, so each
    /// drag is measured from where the last one ended.
    /// </summary>
    public float sf;
    public float sv;
    /// <summary>
    /// Sibling inputs for the podrul drag: z = sh - 2.5 * sg and y = sk + 2.5 * sj.
    /// </summary>
    public float sg;
    /// <summary>
    /// Rest z angle of podrul. The snap block and the release code write it, and the sector codes
    /// sent to the sibling are derived from it.
    /// </summary>
    public float sh;
    /// <summary>
    /// z detent picked during a podrul drag: 195 above 187.5, 165 below 172.5, otherwise 180.
    /// </summary>
    public float sh1;
    public float sj;
    /// <summary>
    /// Rest y angle of podrul. Its sector code sent to the sibling is 2 above 187.5 and 1 below.
    /// </summary>
    public float sk;
    /// <summary>
    /// y detent picked during a podrul drag: 180 below 187.5, otherwise 195.
    /// </summary>
    public float sk1;
    /// <summary>
    /// Sibling input for the ruchnik drag, doubled and added to sq.
    /// </summary>
    public float sl;
    /// <summary>
    /// sq is ruchnik's x angle stored when knp is not 18. sq1 is the clamped target x angle during
    /// the drag.
    /// </summary>
    public float sq;
    public float sq1;
    /// <summary>
    /// sw is the sibling input for the fortoch drag. sw1 holds the sibling's sw from the end of the
    /// previous frame, so sw2 = sw - sw1 is the change over one frame. sw3 keeps the largest sw2
    /// seen so far.
    /// </summary>
    public float sw;
    public float sw1;
    public float sw2;
    public float sw3;
    /// <summary>
    /// Rest z position of fortoch, measured from when knp is not 19. Start gives it the upper clamp
    /// value 1.459279.
    /// </summary>
    public float se;
    /// <summary>
    /// sr is the sibling input for shtorka, and sr1 and sr2 track its change over one frame the
    /// same way sw1 and sw2 do for sw.
    /// </summary>
    public float sr;
    public float sr1;
    public float sr2;
    /// <summary>
    /// st is shtorka's y position stored when knp is not 20. su is its last y, used as the base
    /// that ruchshtor raises it from.
    /// </summary>
    public float st;
    /// <summary>
    /// Sibling input that lowers ruchshtor in knp mode 21: y = 4.037752 - 0.005 * sy.
    /// </summary>
    public float sy;
    public float su;
    public float si;
    /// <summary>
    /// Sibling input added as so * 10 to sp on each frame where it is not zero.
    /// </summary>
    public float so;
    /// <summary>
    /// Stepped mode of the six-clip group, kept at one of -1, 0, 1 or 2.1 by the clamps that follow
    /// the mode blocks. It also sets dvornik's x angle.
    /// </summary>
    public float sp;
    public float sm;
    /// <summary>
    /// Pairs of objects for the edge-triggered groups. Groups 1 and 2 use pair 1 and pair 2, group
    /// 3 uses pairs 3 and 4, and group 4 uses pairs 5 and 6.
    /// </summary>
    public GameObject dvrm1;
    public GameObject dvrz1;
    public GameObject dvrm2;
    public GameObject dvrz2;
    public GameObject dvrm3;
    public GameObject dvrz3;
    public GameObject dvrm4;
    public GameObject dvrz4;
    public GameObject dvrm5;
    public GameObject dvrz5;
    public GameObject dvrm6;
    public GameObject dvrz6;
    /// <summary>
    /// Time.time at the start of this Update, used by every timer comparison below.
    /// </summary>
    public float t1;
    /// <summary>
    /// Time at which mode -1 falls back to mode 0. It is armed once as t1 + t3 when the mode is
    /// entered.
    /// </summary>
    public float t2;
    /// <summary>
    /// Length of the stay in mode -1, in seconds. Nothing here assigns it, so it holds its
    /// serialized value.
    /// </summary>
    public float t3;
    /// <summary>
    /// End time of the current forward or backward pass, stamped as t1 plus the length of
    /// dvornikm1's clip.
    /// </summary>
    public float t4;
    /// <summary>
    /// Earliest time the next forward pass may start, set to t1 + t6 each time the backward block
    /// runs.
    /// </summary>
    public float t5;
    /// <summary>
    /// Pause after a backward pass: 2 in mode 1 and 0 in mode 2.1. Modes -1 and 0 leave the last
    /// value in place.
    /// </summary>
    public float t6;

    /// <summary>
    /// Sets the field defaults before serialized values are applied: half speed for the six clips,
    /// and every toggle group waiting for its first press.
    /// </summary>
    public knop1()
    {
        knp10 = 0.5f;
        bul = true;
        bul0 = true;
        bul1 = true;
        bul2 = true;
    }

    /// <summary>
    /// Seeds the rest values that the first Update builds on. sf matches kluch's 310.7338 detent,
    /// sv and se match the lower kluch y bound and the upper fortoch z bound, and sh 180 is
    /// podrul's middle detent. The x angle 290 given to knop2, knop4, knop6 and knop8 is the same
    /// value each group's release branch sets.
    /// </summary>
    public virtual void Start()
    {
        sf = 310.7338f;
        sv = 3.555215f;
        sh = 180;
        se = 1.459279f;
        sp = 0;
        Vector3 b = knop2.transform.localEulerAngles;
        b.x = 290;
        knop2.transform.localEulerAngles = b;
        Vector3 d = knop4.transform.localEulerAngles;
        d.x = 290;
        knop4.transform.localEulerAngles = d;
        Vector3 f = knop6.transform.localEulerAngles;
        f.x = 290;
        knop6.transform.localEulerAngles = f;
        Vector3 h = knop8.transform.localEulerAngles;
        h.x = 290;
        knop8.transform.localEulerAngles = h;
    }

    /// <summary>
    /// Runs in a fixed order. It snaps podrul from last frame's flags, sends sector codes, mirrors
    /// the sibling's state, applies poses and toggle edges, handles the selected drag, steps the sp
    /// mode, drives the six clips and finally records sw1 and sr1. Values written to the sibling in
    /// this call are read back only on the next call.
    /// </summary>
    public virtual void Update()
    {
        t1 = Time.time;
        // knp17 to knp19 and knp21 still hold the values read on the previous frame, because the
        // mirroring happens further down. The check against sh and sk rewrites podrul only when
        // the stored angle differs from the detent.
        if (knp18)
        {
            if (sh != 195)
            {
                sh = 195;
                Vector3 c = podrul.transform.localEulerAngles;
                c.z = 195;
                podrul.transform.localEulerAngles = c;
            }
        }
        if (knp17)
        {
            if (sh != 165)
            {
                sh = 165;
                Vector3 e = podrul.transform.localEulerAngles;
                e.z = 165;
                podrul.transform.localEulerAngles = e;
            }
        }
        if (knp19)
        {
            if (sh != 180)
            {
                sh = 180;
                Vector3 g = podrul.transform.localEulerAngles;
                g.z = 180;
                podrul.transform.localEulerAngles = g;
            }
        }
        // Unlike z, the y angle always has a target: 195 when knp21 is set, otherwise 180.
        if (knp21)
        {
            if (sk != 195)
            {
                sk = 195;
                Vector3 i = podrul.transform.localEulerAngles;
                i.y = 195;
                podrul.transform.localEulerAngles = i;
            }
        }
        else
        {
            if (sk != 180)
            {
                sk = 180;
                Vector3 k = podrul.transform.localEulerAngles;
                k.y = 180;
                podrul.transform.localEulerAngles = k;
            }
        }
        // Sends kluch's sector to the sibling: 1 for sf at 180 or more, 2 for sf from 0 to 23, and
        // 3 for values between. The release detents 310.7338, 0.6796868 and 46.21626 give 1, 2 and
        // 3.
        if (!(sf < 180))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "sf", 1);
        }
        if (!(sf < 0) && !(sf > 23))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "sf", 2);
        }
        if (!(sf <= 23) && !(sf >= 180))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "sf", 3);
        }
        // Sends podrul's z sector: 2 above 190, 1 strictly between 175 and 190, 3 below 175. At
        // exactly 175 or 190 nothing is written and the sibling keeps its last value. The detents
        // 195, 180 and 165 give 2, 1 and 3.
        if (!(sh <= 190))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "sh", 2);
        }
        if (!(sh >= 190) && !(sh <= 175))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "sh", 1);
        }
        if (!(sh >= 175))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "sh", 3);
        }
        // Sends podrul's y sector: 2 above 187.5, 1 below. Exactly 187.5 writes nothing.
        if (!(sk <= 187.5f))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "sk", 2);
        }
        if (!(sk >= 187.5f))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "sk", 1);
        }
        // The mirroring runs after the sector codes are sent, so everything below acts on this
        // frame's sibling state.
        knp = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp1"));
        knp1 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp3"));
        knp2 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp4"));
        knp3 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp5"));
        knp4 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp6"));
        knp5 = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp9"));
        sd = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sd"));
        sa = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sa"));
        sg = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sg"));
        sj = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sj"));
        sl = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sl"));
        sw = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sw"));
        sr = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sr"));
        sy = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sy"));
        so = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "so"));
        knp11 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp17"));
        knp12 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp18"));
        knp13 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp19"));
        knp14 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp20"));
        knp15 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp21"));
        knp16 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp22"));
        knp17 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp23"));
        knp18 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp24"));
        knp19 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp25"));
        knp21 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp26"));
        knp23 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp37"));
        knp24 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp38"));
        knp25 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp39"));
        knp26 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp40"));
        knp27 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp41"));
        knp28 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp42"));
        knp29 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp43"));
        knp30 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp44"));
        knp31 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp45"));
        knp32 = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp46"));
        // Adds 100 times the wheel delta to venr's x angle on every frame the wheel moves. A delta
        // of 0.1 turns it by 10 degrees.
        if (knp32)
        {
            if (Input.GetAxis("Mouse ScrollWheel") != 0)
            {
                Vector3 d = venr.transform.localEulerAngles;
                d.x = venr.transform.localEulerAngles.x + Input.GetAxis("Mouse ScrollWheel") * 100;
                venr.transform.localEulerAngles = d;
            }
        }
        // This and the following pose blocks write all three components every frame, so a flag
        // change appears on the next Update with no edge tracking.
        if (knp31)
        {
            Vector3 c = vkld.transform.localPosition;
            c.x = -0.5493448f;
            vkld.transform.localPosition = c;
            Vector3 e = vkld.transform.localPosition;
            e.y = 3.5901f;
            vkld.transform.localPosition = e;
            Vector3 g = vkld.transform.localPosition;
            g.z = 2.02157f;
            vkld.transform.localPosition = g;
        }
        else
        {
            Vector3 c = vkld.transform.localPosition;
            c.x = -0.5499036f;
            vkld.transform.localPosition = c;
            Vector3 e = vkld.transform.localPosition;
            e.y = 3.593629f;
            vkld.transform.localPosition = e;
            Vector3 g = vkld.transform.localPosition;
            g.z = 2.020378f;
            vkld.transform.localPosition = g;
        }
        if (knp30)
        {
            Vector3 c = vikld.transform.localPosition;
            c.x = -0.5088524f;
            vikld.transform.localPosition = c;
            Vector3 e = vikld.transform.localPosition;
            e.y = 3.589981f;
            vikld.transform.localPosition = e;
            Vector3 g = vikld.transform.localPosition;
            g.z = 2.010915f;
            vikld.transform.localPosition = g;
        }
        else
        {
            Vector3 c = vikld.transform.localPosition;
            c.x = -0.5092416f;
            vikld.transform.localPosition = c;
            Vector3 e = vikld.transform.localPosition;
            e.y = 3.592697f;
            vikld.transform.localPosition = e;
            Vector3 g = vikld.transform.localPosition;
            g.z = 2.009643f;
            vikld.transform.localPosition = g;
        }
        // The two sign positions differ only in z, by 0.001.
        if (knp29)
        {
            Vector3 c = sign.transform.localPosition;
            c.x = 0;
            sign.transform.localPosition = c;
            Vector3 e = sign.transform.localPosition;
            e.y = -0.001401815f;
            sign.transform.localPosition = e;
            Vector3 g = sign.transform.localPosition;
            g.z = -0.004332804f;
            sign.transform.localPosition = g;
        }
        else
        {
            Vector3 c = sign.transform.localPosition;
            c.x = 0;
            sign.transform.localPosition = c;
            Vector3 e = sign.transform.localPosition;
            e.y = -0.001401815f;
            sign.transform.localPosition = e;
            Vector3 g = sign.transform.localPosition;
            g.z = -0.003332804f;
            sign.transform.localPosition = g;
        }
        // poze, knop11 and knop12 share the same y and z and swap x between 286.158 when their
        // flag is set and 270 when it is clear.
        if (knp23)
        {
            Vector3 c = poze.transform.localEulerAngles;
            c.x = 286.158f;
            poze.transform.localEulerAngles = c;
            Vector3 e = poze.transform.localEulerAngles;
            e.y = 210.242f;
            poze.transform.localEulerAngles = e;
            Vector3 g = poze.transform.localEulerAngles;
            g.z = 0;
            poze.transform.localEulerAngles = g;
        }
        else
        {
            Vector3 c = poze.transform.localEulerAngles;
            c.x = 270;
            poze.transform.localEulerAngles = c;
            Vector3 e = poze.transform.localEulerAngles;
            e.y = 210.242f;
            poze.transform.localEulerAngles = e;
            Vector3 g = poze.transform.localEulerAngles;
            g.z = 0;
            poze.transform.localEulerAngles = g;
        }
        if (knp24)
        {
            Vector3 c = knop11.transform.localEulerAngles;
            c.x = 286.158f;
            knop11.transform.localEulerAngles = c;
            Vector3 e = knop11.transform.localEulerAngles;
            e.y = 210.242f;
            knop11.transform.localEulerAngles = e;
            Vector3 g = knop11.transform.localEulerAngles;
            g.z = 0;
            knop11.transform.localEulerAngles = g;
        }
        else
        {
            Vector3 c = knop11.transform.localEulerAngles;
            c.x = 270;
            knop11.transform.localEulerAngles = c;
            Vector3 e = knop11.transform.localEulerAngles;
            e.y = 210.242f;
            knop11.transform.localEulerAngles = e;
            Vector3 g = knop11.transform.localEulerAngles;
            g.z = 0;
            knop11.transform.localEulerAngles = g;
        }
        if (knp25)
        {
            Vector3 c = knop12.transform.localEulerAngles;
            c.x = 286.158f;
            knop12.transform.localEulerAngles = c;
            Vector3 e = knop12.transform.localEulerAngles;
            e.y = 210.242f;
            knop12.transform.localEulerAngles = e;
            Vector3 g = knop12.transform.localEulerAngles;
            g.z = 0;
            knop12.transform.localEulerAngles = g;
        }
        else
        {
            Vector3 c = knop12.transform.localEulerAngles;
            c.x = 270;
            knop12.transform.localEulerAngles = c;
            Vector3 e = knop12.transform.localEulerAngles;
            e.y = 210.242f;
            knop12.transform.localEulerAngles = e;
            Vector3 g = knop12.transform.localEulerAngles;
            g.z = 0;
            knop12.transform.localEulerAngles = g;
        }
        if (knp26)
        {
            Vector3 c = venk.transform.localEulerAngles;
            c.x = 305;
            venk.transform.localEulerAngles = c;
            Vector3 e = venk.transform.localEulerAngles;
            e.y = 210.242f;
            venk.transform.localEulerAngles = e;
            Vector3 g = venk.transform.localEulerAngles;
            g.z = 0;
            venk.transform.localEulerAngles = g;
        }
        else
        {
            Vector3 c = venk.transform.localEulerAngles;
            c.x = 270;
            venk.transform.localEulerAngles = c;
            Vector3 e = venk.transform.localEulerAngles;
            e.y = 210.242f;
            venk.transform.localEulerAngles = e;
            Vector3 g = venk.transform.localEulerAngles;
            g.z = 0;
            venk.transform.localEulerAngles = g;
        }
        if (knp27)
        {
            Vector3 c = vens.transform.localEulerAngles;
            c.x = 320.5165f;
            vens.transform.localEulerAngles = c;
            Vector3 e = vens.transform.localEulerAngles;
            e.y = 208.4576f;
            vens.transform.localEulerAngles = e;
            Vector3 g = vens.transform.localEulerAngles;
            g.z = 4.736277f;
            vens.transform.localEulerAngles = g;
        }
        else
        {
            Vector3 c = vens.transform.localEulerAngles;
            c.x = 286.4335f;
            vens.transform.localEulerAngles = c;
            Vector3 e = vens.transform.localEulerAngles;
            e.y = 201.0704f;
            vens.transform.localEulerAngles = e;
            Vector3 g = vens.transform.localEulerAngles;
            g.z = 8.861039f;
            vens.transform.localEulerAngles = g;
        }
        // The two vbus poses differ in all three angles: y 210.7296 with z near 0 when set, and y
        // 30.72961 with z 180 when clear.
        if (knp28)
        {
            Vector3 c = vbus.transform.localEulerAngles;
            c.x = 283.4396f;
            vbus.transform.localEulerAngles = c;
            Vector3 e = vbus.transform.localEulerAngles;
            e.y = 210.7296f;
            vbus.transform.localEulerAngles = e;
            Vector3 g = vbus.transform.localEulerAngles;
            g.z = 2.571377e-05f;
            vbus.transform.localEulerAngles = g;
        }
        else
        {
            Vector3 c = vbus.transform.localEulerAngles;
            c.x = 284.0482f;
            vbus.transform.localEulerAngles = c;
            Vector3 e = vbus.transform.localEulerAngles;
            e.y = 30.72961f;
            vbus.transform.localEulerAngles = e;
            Vector3 g = vbus.transform.localEulerAngles;
            g.z = 180;
            vbus.transform.localEulerAngles = g;
        }
        // Press edge of group 1. It runs once when knp11 becomes true, because bul is cleared at
        // the end and is only set again by the release branch. Setting knp to 0 turns off any drag
        // selected by knp for the rest of this frame.
        if (knp11)
        {
            if (bul)
            {
                Vector3 c = b.transform.localEulerAngles;
                c.x = 290;
                b.transform.localEulerAngles = c;
                Vector3 e = knop2.transform.localEulerAngles;
                e.x = 270;
                knop2.transform.localEulerAngles = e;
                // Play is called before the clip state's time and speed are adjusted in this same
                // frame.
                dvrm1.animation.Play("dvm1");
                dvrz1.animation.Play("dvz1");
                drt1++;
                // If the dvm1 state reads time 0, is disabled and still has speed +0.65, its time
                // is moved to the clip's end before the parity choice. On an even count the time
                // is set to the end anyway.
                if (dvrm1.animation["dvm1"].time == 0 && !dvrm1.animation["dvm1"].enabled && dvrm1.animation["dvm1"].speed == 0.65f && drt1 != 0)
                {
                    dvrm1.animation["dvm1"].time = dvrm1.animation["dvm1"].length;
                }
                if (dvrz1.animation["dvz1"].time == 0 && !dvrz1.animation["dvz1"].enabled && dvrz1.animation["dvz1"].speed == 0.65f && drt1 != 0)
                {
                    dvrz1.animation["dvz1"].time = dvrz1.animation["dvz1"].length;
                }
                // The parity of drt1 sets the direction. A backward play has its time set to the
                // clip's length, so it runs from the end toward 0.
                if (drt1 % 2 == 1)
                {
                    dvrm1.animation["dvm1"].speed = 0.65f;
                    dvrz1.animation["dvz1"].speed = 0.65f;
                }
                else
                {
                    dvrm1.animation["dvm1"].speed = -0.65f;
                    dvrz1.animation["dvz1"].speed = -0.65f;
                    dvrm1.animation["dvm1"].time = dvrm1.animation["dvm1"].length;
                    dvrz1.animation["dvz1"].time = dvrz1.animation["dvz1"].length;
                }
                bul = false;
                knp = 0;
            }
        }
        // Release edge of group 1. It mirrors the press branch, swaps the b and knop2 angles back,
        // advances drt1 again so the clips play in the other direction, and re-arms bul for the
        // next press.
        if (!knp11 && !bul)
        {
            Vector3 c = b.transform.localEulerAngles;
            c.x = 270;
            b.transform.localEulerAngles = c;
            Vector3 e = knop2.transform.localEulerAngles;
            e.x = 290;
            knop2.transform.localEulerAngles = e;
            dvrm1.animation.Play("dvm1");
            dvrz1.animation.Play("dvz1");
            drt1++;
            if (dvrm1.animation["dvm1"].time == 0 && !dvrm1.animation["dvm1"].enabled && dvrm1.animation["dvm1"].speed == 0.65f && drt1 != 0)
            {
                dvrm1.animation["dvm1"].time = dvrm1.animation["dvm1"].length;
            }
            if (dvrz1.animation["dvz1"].time == 0 && !dvrz1.animation["dvz1"].enabled && dvrz1.animation["dvz1"].speed == 0.65f && drt1 != 0)
            {
                dvrz1.animation["dvz1"].time = dvrz1.animation["dvz1"].length;
            }
            if (drt1 % 2 == 1)
            {
                dvrm1.animation["dvm1"].speed = 0.65f;
                dvrz1.animation["dvz1"].speed = 0.65f;
            }
            else
            {
                dvrm1.animation["dvm1"].speed = -0.65f;
                dvrz1.animation["dvz1"].speed = -0.65f;
                dvrm1.animation["dvm1"].time = dvrm1.animation["dvm1"].length;
                dvrz1.animation["dvz1"].time = dvrz1.animation["dvz1"].length;
            }
            bul = true;
        }
        // Group 2 follows the same press and release pattern as group 1, with knop3, knop4, the
        // dvm2 and dvz2 clips, drt2 and bul0. It does not change knp.
        if (knp12)
        {
            if (bul0)
            {
                Vector3 c = knop3.transform.localEulerAngles;
                c.x = 290;
                knop3.transform.localEulerAngles = c;
                Vector3 e = knop4.transform.localEulerAngles;
                e.x = 270;
                knop4.transform.localEulerAngles = e;
                dvrm2.animation.Play("dvm2");
                dvrz2.animation.Play("dvz2");
                drt2++;
                if (dvrm2.animation["dvm2"].time == 0 && !dvrm2.animation["dvm2"].enabled && dvrm2.animation["dvm2"].speed == 0.65f && drt2 != 0)
                {
                    dvrm2.animation["dvm2"].time = dvrm2.animation["dvm2"].length;
                }
                if (dvrz2.animation["dvz2"].time == 0 && !dvrz2.animation["dvz2"].enabled && dvrz2.animation["dvz2"].speed == 0.65f && drt2 != 0)
                {
                    dvrz2.animation["dvz2"].time = dvrz2.animation["dvz2"].length;
                }
                if (drt2 % 2 == 1)
                {
                    dvrm2.animation["dvm2"].speed = 0.65f;
                    dvrz2.animation["dvz2"].speed = 0.65f;
                }
                else
                {
                    dvrm2.animation["dvm2"].speed = -0.65f;
                    dvrz2.animation["dvz2"].speed = -0.65f;
                    dvrm2.animation["dvm2"].time = dvrm2.animation["dvm2"].length;
                    dvrz2.animation["dvz2"].time = dvrz2.animation["dvz2"].length;
                }
                bul0 = false;
            }
        }
        if (!knp12 && !bul0)
        {
            Vector3 c = knop3.transform.localEulerAngles;
            c.x = 270;
            knop3.transform.localEulerAngles = c;
            Vector3 e = knop4.transform.localEulerAngles;
            e.x = 290;
            knop4.transform.localEulerAngles = e;
            dvrm2.animation.Play("dvm2");
            dvrz2.animation.Play("dvz2");
            drt2++;
            if (dvrm2.animation["dvm2"].time == 0 && !dvrm2.animation["dvm2"].enabled && dvrm2.animation["dvm2"].speed == 0.65f && drt2 != 0)
            {
                dvrm2.animation["dvm2"].time = dvrm2.animation["dvm2"].length;
            }
            if (dvrz2.animation["dvz2"].time == 0 && !dvrz2.animation["dvz2"].enabled && dvrz2.animation["dvz2"].speed == 0.65f && drt2 != 0)
            {
                dvrz2.animation["dvz2"].time = dvrz2.animation["dvz2"].length;
            }
            if (drt2 % 2 == 1)
            {
                dvrm2.animation["dvm2"].speed = 0.65f;
                dvrz2.animation["dvz2"].speed = 0.65f;
            }
            else
            {
                dvrm2.animation["dvm2"].speed = -0.65f;
                dvrz2.animation["dvz2"].speed = -0.65f;
                dvrm2.animation["dvm2"].time = dvrm2.animation["dvm2"].length;
                dvrz2.animation["dvz2"].time = dvrz2.animation["dvz2"].length;
            }
            bul0 = true;
        }
        // Group 3 drives two clip pairs from one counter, dvm1 on dvrm3 with dvz3 and dvm2 on
        // dvrm4 with dvz4. Both pairs always turn in the same direction.
        if (knp13)
        {
            if (bul1)
            {
                Vector3 c = knop5.transform.localEulerAngles;
                c.x = 290;
                knop5.transform.localEulerAngles = c;
                Vector3 e = knop6.transform.localEulerAngles;
                e.x = 270;
                knop6.transform.localEulerAngles = e;
                dvrm3.animation.Play("dvm1");
                dvrz3.animation.Play("dvz3");
                dvrm4.animation.Play("dvm2");
                dvrz4.animation.Play("dvz4");
                drt3++;
                if (dvrm3.animation["dvm1"].time == 0 && !dvrm3.animation["dvm1"].enabled && dvrm3.animation["dvm1"].speed == 0.65f && drt3 != 0)
                {
                    dvrm3.animation["dvm1"].time = dvrm3.animation["dvm1"].length;
                }
                if (dvrz3.animation["dvz3"].time == 0 && !dvrz3.animation["dvz3"].enabled && dvrz3.animation["dvz3"].speed == 0.65f && drt3 != 0)
                {
                    dvrz3.animation["dvz3"].time = dvrz3.animation["dvz3"].length;
                }
                if (drt3 % 2 == 1)
                {
                    dvrm3.animation["dvm1"].speed = 0.65f;
                    dvrz3.animation["dvz3"].speed = 0.65f;
                }
                else
                {
                    dvrm3.animation["dvm1"].speed = -0.65f;
                    dvrz3.animation["dvz3"].speed = -0.65f;
                    dvrm3.animation["dvm1"].time = dvrm3.animation["dvm1"].length;
                    dvrz3.animation["dvz3"].time = dvrz3.animation["dvz3"].length;
                }
                if (dvrm4.animation["dvm2"].time == 0 && !dvrm4.animation["dvm2"].enabled && dvrm4.animation["dvm2"].speed == 0.65f && drt3 != 0)
                {
                    dvrm4.animation["dvm2"].time = dvrm4.animation["dvm2"].length;
                }
                if (dvrz4.animation["dvz4"].time == 0 && !dvrz4.animation["dvz4"].enabled && dvrz4.animation["dvz4"].speed == 0.65f && drt3 != 0)
                {
                    dvrz4.animation["dvz4"].time = dvrz4.animation["dvz4"].length;
                }
                if (drt3 % 2 == 1)
                {
                    dvrm4.animation["dvm2"].speed = 0.65f;
                    dvrz4.animation["dvz4"].speed = 0.65f;
                }
                else
                {
                    dvrm4.animation["dvm2"].speed = -0.65f;
                    dvrz4.animation["dvz4"].speed = -0.65f;
                    dvrm4.animation["dvm2"].time = dvrm4.animation["dvm2"].length;
                    dvrz4.animation["dvz4"].time = dvrz4.animation["dvz4"].length;
                }
                bul1 = false;
            }
        }
        // Release edge of group 3. Both pairs advance together through the shared drt3.
        if (!knp13 && !bul1)
        {
            Vector3 c = knop5.transform.localEulerAngles;
            c.x = 270;
            knop5.transform.localEulerAngles = c;
            Vector3 e = knop6.transform.localEulerAngles;
            e.x = 290;
            knop6.transform.localEulerAngles = e;
            dvrm3.animation.Play("dvm1");
            dvrz3.animation.Play("dvz3");
            dvrm4.animation.Play("dvm2");
            dvrz4.animation.Play("dvz4");
            drt3++;
            if (dvrm3.animation["dvm1"].time == 0 && !dvrm3.animation["dvm1"].enabled && dvrm3.animation["dvm1"].speed == 0.65f && drt3 != 0)
            {
                dvrm3.animation["dvm1"].time = dvrm3.animation["dvm1"].length;
            }
            if (dvrz3.animation["dvz3"].time == 0 && !dvrz3.animation["dvz3"].enabled && dvrz3.animation["dvz3"].speed == 0.65f && drt3 != 0)
            {
                dvrz3.animation["dvz3"].time = dvrz3.animation["dvz3"].length;
            }
            if (drt3 % 2 == 1)
            {
                dvrm3.animation["dvm1"].speed = 0.65f;
                dvrz3.animation["dvz3"].speed = 0.65f;
            }
            else
            {
                dvrm3.animation["dvm1"].speed = -0.65f;
                dvrz3.animation["dvz3"].speed = -0.65f;
                dvrm3.animation["dvm1"].time = dvrm3.animation["dvm1"].length;
                dvrz3.animation["dvz3"].time = dvrz3.animation["dvz3"].length;
            }
            if (dvrm4.animation["dvm2"].time == 0 && !dvrm4.animation["dvm2"].enabled && dvrm4.animation["dvm2"].speed == 0.65f && drt3 != 0)
            {
                dvrm4.animation["dvm2"].time = dvrm4.animation["dvm2"].length;
            }
            if (dvrz4.animation["dvz4"].time == 0 && !dvrz4.animation["dvz4"].enabled && dvrz4.animation["dvz4"].speed == 0.65f && drt3 != 0)
            {
                dvrz4.animation["dvz4"].time = dvrz4.animation["dvz4"].length;
            }
            if (drt3 % 2 == 1)
            {
                dvrm4.animation["dvm2"].speed = 0.65f;
                dvrz4.animation["dvz4"].speed = 0.65f;
            }
            else
            {
                dvrm4.animation["dvm2"].speed = -0.65f;
                dvrz4.animation["dvz4"].speed = -0.65f;
                dvrm4.animation["dvm2"].time = dvrm4.animation["dvm2"].length;
                dvrz4.animation["dvz4"].time = dvrz4.animation["dvz4"].length;
            }
            bul1 = true;
        }
        // Group 4 repeats group 3's pattern with knop7, knop8, dvrm5, dvrz5, dvrm6, dvrz6, drt4
        // and bul2.
        if (knp14)
        {
            if (bul2)
            {
                Vector3 c = knop7.transform.localEulerAngles;
                c.x = 290;
                knop7.transform.localEulerAngles = c;
                Vector3 e = knop8.transform.localEulerAngles;
                e.x = 270;
                knop8.transform.localEulerAngles = e;
                dvrm5.animation.Play("dvm1");
                dvrz5.animation.Play("dvz5");
                dvrm6.animation.Play("dvm2");
                dvrz6.animation.Play("dvz6");
                drt4++;
                if (dvrm5.animation["dvm1"].time == 0 && !dvrm5.animation["dvm1"].enabled && dvrm5.animation["dvm1"].speed == 0.65f && drt4 != 0)
                {
                    dvrm5.animation["dvm1"].time = dvrm5.animation["dvm1"].length;
                }
                if (dvrz5.animation["dvz5"].time == 0 && !dvrz5.animation["dvz5"].enabled && dvrz5.animation["dvz5"].speed == 0.65f && drt4 != 0)
                {
                    dvrz5.animation["dvz5"].time = dvrz5.animation["dvz5"].length;
                }
                if (drt4 % 2 == 1)
                {
                    dvrm5.animation["dvm1"].speed = 0.65f;
                    dvrz5.animation["dvz5"].speed = 0.65f;
                }
                else
                {
                    dvrm5.animation["dvm1"].speed = -0.65f;
                    dvrz5.animation["dvz5"].speed = -0.65f;
                    dvrm5.animation["dvm1"].time = dvrm5.animation["dvm1"].length;
                    dvrz5.animation["dvz5"].time = dvrz5.animation["dvz5"].length;
                }
                if (dvrm6.animation["dvm2"].time == 0 && !dvrm6.animation["dvm2"].enabled && dvrm6.animation["dvm2"].speed == 0.65f && drt4 != 0)
                {
                    dvrm6.animation["dvm2"].time = dvrm6.animation["dvm2"].length;
                }
                if (dvrz6.animation["dvz6"].time == 0 && !dvrz6.animation["dvz6"].enabled && dvrz6.animation["dvz6"].speed == 0.65f && drt4 != 0)
                {
                    dvrz6.animation["dvz6"].time = dvrz6.animation["dvz6"].length;
                }
                if (drt4 % 2 == 1)
                {
                    dvrm6.animation["dvm2"].speed = 0.65f;
                    dvrz6.animation["dvz6"].speed = 0.65f;
                }
                else
                {
                    dvrm6.animation["dvm2"].speed = -0.65f;
                    dvrz6.animation["dvz6"].speed = -0.65f;
                    dvrm6.animation["dvm2"].time = dvrm6.animation["dvm2"].length;
                    dvrz6.animation["dvz6"].time = dvrz6.animation["dvz6"].length;
                }
                bul2 = false;
            }
        }
        if (!knp14 && !bul2)
        {
            Vector3 c = knop7.transform.localEulerAngles;
            c.x = 270;
            knop7.transform.localEulerAngles = c;
            Vector3 e = knop8.transform.localEulerAngles;
            e.x = 290;
            knop8.transform.localEulerAngles = e;
            dvrm5.animation.Play("dvm1");
            dvrz5.animation.Play("dvz5");
            dvrm6.animation.Play("dvm2");
            dvrz6.animation.Play("dvz6");
            drt4++;
            if (dvrm5.animation["dvm1"].time == 0 && !dvrm5.animation["dvm1"].enabled && dvrm5.animation["dvm1"].speed == 0.65f && drt4 != 0)
            {
                dvrm5.animation["dvm1"].time = dvrm5.animation["dvm1"].length;
            }
            if (dvrz5.animation["dvz5"].time == 0 && !dvrz5.animation["dvz5"].enabled && dvrz5.animation["dvz5"].speed == 0.65f && drt4 != 0)
            {
                dvrz5.animation["dvz5"].time = dvrz5.animation["dvz5"].length;
            }
            if (drt4 % 2 == 1)
            {
                dvrm5.animation["dvm1"].speed = 0.65f;
                dvrz5.animation["dvz5"].speed = 0.65f;
            }
            else
            {
                dvrm5.animation["dvm1"].speed = -0.65f;
                dvrz5.animation["dvz5"].speed = -0.65f;
                dvrm5.animation["dvm1"].time = dvrm5.animation["dvm1"].length;
                dvrz5.animation["dvz5"].time = dvrz5.animation["dvz5"].length;
            }
            if (dvrm6.animation["dvm2"].time == 0 && !dvrm6.animation["dvm2"].enabled && dvrm6.animation["dvm2"].speed == 0.65f && drt4 != 0)
            {
                dvrm6.animation["dvm2"].time = dvrm6.animation["dvm2"].length;
            }
            if (dvrz6.animation["dvz6"].time == 0 && !dvrz6.animation["dvz6"].enabled && dvrz6.animation["dvz6"].speed == 0.65f && drt4 != 0)
            {
                dvrz6.animation["dvz6"].time = dvrz6.animation["dvz6"].length;
            }
            if (drt4 % 2 == 1)
            {
                dvrm6.animation["dvm2"].speed = 0.65f;
                dvrz6.animation["dvz6"].speed = 0.65f;
            }
            else
            {
                dvrm6.animation["dvm2"].speed = -0.65f;
                dvrz6.animation["dvz6"].speed = -0.65f;
                dvrm6.animation["dvm2"].time = dvrm6.animation["dvm2"].length;
                dvrz6.animation["dvz6"].time = dvrz6.animation["dvz6"].length;
            }
            bul2 = true;
        }
        // knp15 sets knop9 and knop10 again on every frame, with no latch: 285 and 270 when set,
        // 270 and 290 when clear.
        if (knp15)
        {
            Vector3 c = knop9.transform.localEulerAngles;
            c.x = 285;
            knop9.transform.localEulerAngles = c;
            Vector3 e = knop10.transform.localEulerAngles;
            e.x = 270;
            knop10.transform.localEulerAngles = e;
        }
        if (!knp15)
        {
            Vector3 c = knop9.transform.localEulerAngles;
            c.x = 270;
            knop9.transform.localEulerAngles = c;
            Vector3 e = knop10.transform.localEulerAngles;
            e.x = 290;
            knop10.transform.localEulerAngles = e;
        }
        // svkb, svsl3, svsl2 and svsl1 update only while knp selects them. At any other knp value
        // each keeps the pose last written.
        if (knp == 11)
        {
            if (knp1)
            {
                Vector3 c = svkb.transform.localEulerAngles;
                c.x = 286.5386f;
                svkb.transform.localEulerAngles = c;
                Vector3 e = svkb.transform.localEulerAngles;
                e.y = 199.4822f;
                svkb.transform.localEulerAngles = e;
                Vector3 g = svkb.transform.localEulerAngles;
                g.z = 10.16036f;
                svkb.transform.localEulerAngles = g;
            }
            else
            {
                Vector3 c = svkb.transform.localEulerAngles;
                c.x = 284.5394f;
                svkb.transform.localEulerAngles = c;
                Vector3 e = svkb.transform.localEulerAngles;
                e.y = 30.48729f;
                svkb.transform.localEulerAngles = e;
                Vector3 g = svkb.transform.localEulerAngles;
                g.z = 178.42f;
                svkb.transform.localEulerAngles = g;
            }
        }
        if (knp == 12)
        {
            if (knp2)
            {
                Vector3 c = svsl3.transform.localEulerAngles;
                c.x = 286.5386f;
                svsl3.transform.localEulerAngles = c;
                Vector3 e = svsl3.transform.localEulerAngles;
                e.y = 199.4822f;
                svsl3.transform.localEulerAngles = e;
                Vector3 g = svsl3.transform.localEulerAngles;
                g.z = 10.16036f;
                svsl3.transform.localEulerAngles = g;
            }
            else
            {
                Vector3 c = svsl3.transform.localEulerAngles;
                c.x = 284.5394f;
                svsl3.transform.localEulerAngles = c;
                Vector3 e = svsl3.transform.localEulerAngles;
                e.y = 30.48729f;
                svsl3.transform.localEulerAngles = e;
                Vector3 g = svsl3.transform.localEulerAngles;
                g.z = 178.42f;
                svsl3.transform.localEulerAngles = g;
            }
        }
        if (knp == 13)
        {
            if (knp3)
            {
                Vector3 c = svsl2.transform.localEulerAngles;
                c.x = 286.5386f;
                svsl2.transform.localEulerAngles = c;
                Vector3 e = svsl2.transform.localEulerAngles;
                e.y = 199.4822f;
                svsl2.transform.localEulerAngles = e;
                Vector3 g = svsl2.transform.localEulerAngles;
                g.z = 10.16036f;
                svsl2.transform.localEulerAngles = g;
            }
            else
            {
                Vector3 c = svsl2.transform.localEulerAngles;
                c.x = 284.5394f;
                svsl2.transform.localEulerAngles = c;
                Vector3 e = svsl2.transform.localEulerAngles;
                e.y = 30.48729f;
                svsl2.transform.localEulerAngles = e;
                Vector3 g = svsl2.transform.localEulerAngles;
                g.z = 178.42f;
                svsl2.transform.localEulerAngles = g;
            }
        }
        if (knp == 14)
        {
            if (knp4)
            {
                Vector3 c = svsl1.transform.localEulerAngles;
                c.x = 292.5143f;
                svsl1.transform.localEulerAngles = c;
                Vector3 e = svsl1.transform.localEulerAngles;
                e.y = 209.2877f;
                svsl1.transform.localEulerAngles = e;
                Vector3 g = svsl1.transform.localEulerAngles;
                g.z = 0.5285729f;
                svsl1.transform.localEulerAngles = g;
            }
            else
            {
                Vector3 c = svsl1.transform.localEulerAngles;
                c.x = 284.5398f;
                svsl1.transform.localEulerAngles = c;
                Vector3 e = svsl1.transform.localEulerAngles;
                e.y = 30.55635f;
                svsl1.transform.localEulerAngles = e;
                Vector3 g = svsl1.transform.localEulerAngles;
                g.z = 179.1938f;
                svsl1.transform.localEulerAngles = g;
            }
        }
        // retarder is set every frame from knp16 and uses the same two angle triples as svsl1.
        if (knp16)
        {
            Vector3 c = retarder.transform.localEulerAngles;
            c.x = 292.5143f;
            retarder.transform.localEulerAngles = c;
            Vector3 e = retarder.transform.localEulerAngles;
            e.y = 209.2877f;
            retarder.transform.localEulerAngles = e;
            Vector3 g = retarder.transform.localEulerAngles;
            g.z = 0.5285729f;
            retarder.transform.localEulerAngles = g;
        }
        else
        {
            Vector3 c = retarder.transform.localEulerAngles;
            c.x = 284.5398f;
            retarder.transform.localEulerAngles = c;
            Vector3 e = retarder.transform.localEulerAngles;
            e.y = 30.55635f;
            retarder.transform.localEulerAngles = e;
            Vector3 g = retarder.transform.localEulerAngles;
            g.z = 179.1938f;
            retarder.transform.localEulerAngles = g;
        }
        // Drag of kluch, measured from the rest values. With sf 310.7338 and sd 2 the z angle
        // becomes 335.7338. With sv 3.555215 and sa -4 the y becomes 3.565215, inside the range
        // 3.555215 to 3.57106.
        if (knp == 15)
        {
            Vector3 c = kluch.transform.localEulerAngles;
            c.z = sf + 12.5f * sd;
            kluch.transform.localEulerAngles = c;
            Vector3 e = kluch.transform.localPosition;
            e.y = sv - 0.0025f * sa;
            kluch.transform.localPosition = e;
            if (!(kluch.transform.localPosition.y >= 3.555215f))
            {
                Vector3 g = kluch.transform.localPosition;
                g.y = 3.555215f;
                kluch.transform.localPosition = g;
            }
            if (!(kluch.transform.localPosition.y <= 3.57106f))
            {
                Vector3 g = kluch.transform.localPosition;
                g.y = 3.57106f;
                kluch.transform.localPosition = g;
            }
            // Brings z back into 0 to 360 when a read value falls outside it.
            if (!(kluch.transform.localEulerAngles.z <= 360))
            {
                Vector3 g = kluch.transform.localEulerAngles;
                g.z = kluch.transform.localEulerAngles.z - 360;
                kluch.transform.localEulerAngles = g;
            }
            if (!(kluch.transform.localEulerAngles.z >= 0))
            {
                Vector3 g = kluch.transform.localEulerAngles;
                g.z = kluch.transform.localEulerAngles.z + 360;
                kluch.transform.localEulerAngles = g;
            }
            // Allowed z lies from 310.7338 through 360 and 0 up to 46.21626. A value from 132 to
            // below 310.7338 is pushed to 310.7338, and a value from above 46.21626 to below 132
            // is pushed to 46.21626. For example, sd -2 from 310.7338 gives 285.7338, which
            // becomes 310.7338.
            if (!(kluch.transform.localEulerAngles.z < 132))
            {
                if (!(kluch.transform.localEulerAngles.z >= 310.7338f))
                {
                    Vector3 g = kluch.transform.localEulerAngles;
                    g.z = 310.7338f;
                    kluch.transform.localEulerAngles = g;
                }
            }
            if (!(kluch.transform.localEulerAngles.z >= 132))
            {
                if (!(kluch.transform.localEulerAngles.z <= 46.21626f))
                {
                    Vector3 g = kluch.transform.localEulerAngles;
                    g.z = 46.21626f;
                    kluch.transform.localEulerAngles = g;
                }
            }
        }
        else
        {
            // On release kluch snaps to the nearest of three detents: values above 310.7338 up to
            // 335.70676 go to 310.7338, values above that up to 360 and from 0 to below 23.447973
            // go to 0.6796868, and values from 23.447973 to below 46.21626 go to 46.21626.
            if (!(kluch.transform.localEulerAngles.z <= 310.7338f))
            {
                if (!(kluch.transform.localEulerAngles.z > 335.70676f))
                {
                    Vector3 g = kluch.transform.localEulerAngles;
                    g.z = 310.7338f;
                    kluch.transform.localEulerAngles = g;
                }
            }
            if (!(kluch.transform.localEulerAngles.z <= 335.70676f))
            {
                if (!(kluch.transform.localEulerAngles.z > 360))
                {
                    Vector3 g = kluch.transform.localEulerAngles;
                    g.z = 0.6796868f;
                    kluch.transform.localEulerAngles = g;
                }
            }
            if (!(kluch.transform.localEulerAngles.z < 0))
            {
                if (!(kluch.transform.localEulerAngles.z >= 23.447973f))
                {
                    Vector3 g = kluch.transform.localEulerAngles;
                    g.z = 0.6796868f;
                    kluch.transform.localEulerAngles = g;
                }
            }
            if (!(kluch.transform.localEulerAngles.z < 23.447973f))
            {
                if (!(kluch.transform.localEulerAngles.z >= 46.21626f))
                {
                    Vector3 g = kluch.transform.localEulerAngles;
                    g.z = 46.21626f;
                    kluch.transform.localEulerAngles = g;
                }
            }
            // The snapped angle and the current height become the base for the next drag and for
            // the sector code and knp49 decisions.
            sf = kluch.transform.localEulerAngles.z;
            sv = kluch.transform.localPosition.y;
        }
        // knp5 was copied from the sibling's knp9 this frame, and the runtime equality helper
        // compares it with true to choose avar's position.
        if (RuntimeServices.EqualityOperator(knp5, true))
        {
            Vector3 c = avar.transform.localPosition;
            c.x = -0.4577091f;
            avar.transform.localPosition = c;
            Vector3 e = avar.transform.localPosition;
            e.y = 3.585839f;
            avar.transform.localPosition = e;
            Vector3 g = avar.transform.localPosition;
            g.z = 1.987558f;
            avar.transform.localPosition = g;
        }
        else
        {
            Vector3 c = avar.transform.localPosition;
            c.x = -0.4586309f;
            avar.transform.localPosition = c;
            Vector3 e = avar.transform.localPosition;
            e.y = 3.592164f;
            avar.transform.localPosition = e;
            Vector3 g = avar.transform.localPosition;
            g.z = 1.985521f;
            avar.transform.localPosition = g;
        }
        // Drag of podrul. Both pending flags are raised so the detents are published when the drag
        // ends. With sh 180 and sg 4 the z angle becomes 170, which is under 172.5, so sh1 becomes
        // 165. With sk 180 and sj 4 the y angle becomes 190, so sk1 becomes 195.
        if (knp == 17)
        {
            knp20 = true;
            knp22 = true;
            Vector3 c = podrul.transform.localEulerAngles;
            c.z = sh - 2.5f * sg;
            podrul.transform.localEulerAngles = c;
            Vector3 e = podrul.transform.localEulerAngles;
            e.y = sk + 2.5f * sj;
            podrul.transform.localEulerAngles = e;
            // z is clamped to 165 to 195 and y to 180 to 195 before the detents are chosen, so sh1
            // and sk1 always come from in-range angles.
            if (!(podrul.transform.localEulerAngles.z <= 195))
            {
                Vector3 g = podrul.transform.localEulerAngles;
                g.z = 195;
                podrul.transform.localEulerAngles = g;
            }
            if (!(podrul.transform.localEulerAngles.z >= 165))
            {
                Vector3 g = podrul.transform.localEulerAngles;
                g.z = 165;
                podrul.transform.localEulerAngles = g;
            }
            if (!(podrul.transform.localEulerAngles.z <= 187.5f))
            {
                sh1 = 195;
            }
            if (!(podrul.transform.localEulerAngles.z >= 172.5f))
            {
                sh1 = 165;
            }
            if (!(podrul.transform.localEulerAngles.z < 172.5f))
            {
                if (!(podrul.transform.localEulerAngles.z > 187.5f))
                {
                    sh1 = 180;
                }
            }
            if (!(podrul.transform.localEulerAngles.y <= 195))
            {
                Vector3 g = podrul.transform.localEulerAngles;
                g.y = 195;
                podrul.transform.localEulerAngles = g;
            }
            if (!(podrul.transform.localEulerAngles.y >= 180))
            {
                Vector3 g = podrul.transform.localEulerAngles;
                g.y = 180;
                podrul.transform.localEulerAngles = g;
            }
            if (!(podrul.transform.localEulerAngles.y >= 187.5f))
            {
                sk1 = 180;
            }
            if (!(podrul.transform.localEulerAngles.y < 187.5f))
            {
                sk1 = 195;
            }
        }
        else
        {
            // After the drag, the z detent is published as exactly one true flag among the
            // sibling's knp23, knp24 and knp25. These return as knp17, knp18 and knp19 and are
            // applied by the snap block at the top of a later Update.
            if (knp20)
            {
                if (sh1 == 195)
                {
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp25", false);
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp24", true);
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp23", false);
                    knp20 = false;
                }
                if (sh1 == 165)
                {
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp25", false);
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp24", false);
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp23", true);
                    knp20 = false;
                }
                if (sh1 == 180)
                {
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp25", true);
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp24", false);
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp23", false);
                    knp20 = false;
                }
            }
            // The y detent is published through the sibling's knp26, which returns as knp21.
            if (knp22)
            {
                if (sk1 == 195)
                {
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp26", true);
                    knp22 = false;
                }
                if (sk1 == 180)
                {
                    RuntimeServices.SetProperty(GetComponent("knop2"), "knp26", false);
                    knp22 = false;
                }
            }
            // Until the snap block applies the published detent, sh and sk follow podrul's live
            // angles.
            sh = podrul.transform.localEulerAngles.z;
            sk = podrul.transform.localEulerAngles.y;
        }
        // Drag of ruchnik: sq1 = sq + 2 * sl, clamped to 0 to 90. With sq 40 and sl 10 it is 60.
        // The angle read back is further limited to 0 to 85, so a target of 90 ends at 85.
        if (knp == 18)
        {
            sq1 = sq + 2 * sl;
            if (!(sq1 <= 90))
            {
                sq1 = 90;
            }
            if (!(sq1 >= 0))
            {
                sq1 = 0;
            }
            Vector3 c = ruchnik.transform.localEulerAngles;
            c.x = sq1;
            ruchnik.transform.localEulerAngles = c;
            if (!(ruchnik.transform.localEulerAngles.x >= 0))
            {
                Vector3 e = ruchnik.transform.localEulerAngles;
                e.x = 0;
                ruchnik.transform.localEulerAngles = e;
            }
            if (!(ruchnik.transform.localEulerAngles.x <= 85))
            {
                Vector3 e = ruchnik.transform.localEulerAngles;
                e.x = 85;
                ruchnik.transform.localEulerAngles = e;
            }
            // A y or z angle read above 90 is set to 0.
            if (!(ruchnik.transform.localEulerAngles.y <= 90))
            {
                Vector3 e = ruchnik.transform.localEulerAngles;
                e.y = 0;
                ruchnik.transform.localEulerAngles = e;
            }
            if (!(ruchnik.transform.localEulerAngles.z <= 90))
            {
                Vector3 e = ruchnik.transform.localEulerAngles;
                e.z = 0;
                ruchnik.transform.localEulerAngles = e;
            }
        }
        else
        {
            // Outside mode 18 the current x angle becomes the base for the next drag.
            sq = ruchnik.transform.localEulerAngles.x;
        }
        // Drag of fortoch along z: se - 0.002 * sw, clamped to 1.109443 to 1.459279. With se
        // 1.459279 and sw 50 the result is 1.359279.
        if (knp == 19)
        {
            Vector3 c = fortoch.transform.localPosition;
            c.z = se - 0.002f * sw;
            fortoch.transform.localPosition = c;
            if (!(fortoch.transform.localPosition.z <= 1.459279f))
            {
                Vector3 e = fortoch.transform.localPosition;
                e.z = 1.459279f;
                fortoch.transform.localPosition = e;
            }
            if (!(fortoch.transform.localPosition.z >= 1.109443f))
            {
                Vector3 e = fortoch.transform.localPosition;
                e.z = 1.109443f;
                fortoch.transform.localPosition = e;
            }
            // sw1 is the sibling's sw captured at the end of the previous Update, so this is the
            // change in sw over one frame.
            sw2 = sw - sw1;
        }
        else
        {
            se = fortoch.transform.localPosition.z;
        }
        // Runs every frame, even outside mode 19, and keeps the largest sw2 seen. Nothing here
        // resets it.
        if (!(sw3 >= sw2))
        {
            sw3 = sw2;
        }
        // shtorka can only move down by this drag. Its y is lowered to st - 0.005 * sr when it
        // sits above that target, then clamped to 4.468228 to 5.094234. With st 5.0 and sr 20 the
        // target is 4.9; a negative sr gives a target above y, which leaves it unchanged.
        if (knp == 20)
        {
            if (!(shtorka.transform.localPosition.y <= st - 0.005f * sr))
            {
                Vector3 c = shtorka.transform.localPosition;
                c.y = st - 0.005f * sr;
                shtorka.transform.localPosition = c;
            }
            if (!(shtorka.transform.localPosition.y >= 4.468228f))
            {
                Vector3 c = shtorka.transform.localPosition;
                c.y = 4.468228f;
                shtorka.transform.localPosition = c;
            }
            if (!(shtorka.transform.localPosition.y <= 5.094234f))
            {
                Vector3 c = shtorka.transform.localPosition;
                c.y = 5.094234f;
                shtorka.transform.localPosition = c;
            }
            // su records the position reached so that ruchshtor can raise shtorka from it.
            su = shtorka.transform.localPosition.y;
            sr2 = sr - sr1;
        }
        else
        {
            st = shtorka.transform.localPosition.y;
        }
        // Drag of ruchshtor downward from 4.037752 by 0.005 * sy, clamped to a travel of 0.035. y
        // falls below 4.01 once sy exceeds about 5.55. While it is below, shtorka is held at su +
        // 0.1, up to 5.094234, and su is not refreshed, so the lift does not build up over frames.
        if (knp == 21)
        {
            Vector3 c = ruchshtor.transform.localPosition;
            c.y = 4.037752f - 0.005f * sy;
            ruchshtor.transform.localPosition = c;
            if (!(ruchshtor.transform.localPosition.y <= 4.037752f))
            {
                Vector3 e = ruchshtor.transform.localPosition;
                e.y = 4.037752f;
                ruchshtor.transform.localPosition = e;
            }
            if (!(ruchshtor.transform.localPosition.y >= 4.002752f))
            {
                Vector3 e = ruchshtor.transform.localPosition;
                e.y = 4.002752f;
                ruchshtor.transform.localPosition = e;
            }
            if (!(ruchshtor.transform.localPosition.y >= 4.01f))
            {
                roolf2 = true;
                Vector3 e = shtorka.transform.localPosition;
                e.y = su + 0.1f;
                shtorka.transform.localPosition = e;
                if (!(shtorka.transform.localPosition.y <= 5.094234f))
                {
                    Vector3 g = shtorka.transform.localPosition;
                    g.y = 5.094234f;
                    shtorka.transform.localPosition = g;
                }
            }
            else
            {
                su = shtorka.transform.localPosition.y;
            }
        }
        else
        {
            // Outside mode 21 ruchshtor returns to its top position and roolf2 clears. knp5 is
            // copied from the sibling again on the next frame.
            Vector3 c = ruchshtor.transform.localPosition;
            c.y = 4.037752f;
            ruchshtor.transform.localPosition = c;
            roolf2 = false;
            knp5 = 0;
        }
        // Mode -1 arms t2 = t1 + t3 once, then holds half speed and one cycle. With t3 3 and entry
        // at t1 10, the first frame with t1 past 13 returns sp to 0.
        if (sp == -1)
        {
            if (!(t2 >= t1) && !knp6)
            {
                t2 = t1 + t3;
                knp6 = true;
            }
            Vector3 c = dvornik.transform.localEulerAngles;
            c.x = 352.5052f;
            dvornik.transform.localEulerAngles = c;
            Vector3 e = dvornik.transform.localEulerAngles;
            e.y = 334.8953f;
            dvornik.transform.localEulerAngles = e;
            Vector3 g = dvornik.transform.localEulerAngles;
            g.z = 180.0001f;
            dvornik.transform.localEulerAngles = g;
            knp9 = 1;
            knp10 = 0.5f;
            // The mode blocks run in sequence within one Update. If so * 10 lands exactly on the
            // next mode's value, that block also runs this frame and adds so * 10 again; with 1,
            // sp goes -1, 0, 1 and 2, and the clamps below turn 2 into 1.
            if (so != 0)
            {
                sp += so * 10;
            }
            if (!(t2 >= t1) && knp6)
            {
                sp = 0;
                knp6 = false;
            }
        }
        // Mode 0 does not reset knp9, so the pass in progress finishes and then the six clips stay
        // stopped.
        if (sp == 0)
        {
            Vector3 c = dvornik.transform.localEulerAngles;
            c.x = 329.7018f;
            dvornik.transform.localEulerAngles = c;
            Vector3 e = dvornik.transform.localEulerAngles;
            e.y = 334.8953f;
            dvornik.transform.localEulerAngles = e;
            Vector3 g = dvornik.transform.localEulerAngles;
            g.z = 180.0001f;
            dvornik.transform.localEulerAngles = g;
            if (so != 0)
            {
                sp += so * 10;
            }
            knp10 = 1;
        }
        // Mode 1 sets a 2-second pause between cycles through t6.
        if (sp == 1)
        {
            Vector3 c = dvornik.transform.localEulerAngles;
            c.x = 297.3568f;
            dvornik.transform.localEulerAngles = c;
            Vector3 e = dvornik.transform.localEulerAngles;
            e.y = 334.8953f;
            dvornik.transform.localEulerAngles = e;
            Vector3 g = dvornik.transform.localEulerAngles;
            g.z = 180.0001f;
            dvornik.transform.localEulerAngles = g;
            if (so != 0)
            {
                sp += so * 10;
            }
            knp9 = 1;
            knp10 = 1;
            t6 = 2;
        }
        // The exact comparison with 2.1f works because the clamp below assigns that same constant.
        if (sp == 2.1f)
        {
            Vector3 c = dvornik.transform.localEulerAngles;
            c.x = 270;
            dvornik.transform.localEulerAngles = c;
            if (so != 0)
            {
                sp += so * 10;
            }
            knp9 = 1;
            knp10 = 1;
            t6 = 0;
        }
        // Rounds sp to its modes: 2.01 or more gives 2.1, 0.5 up to 2.01 gives 1, -0.5 up to 0.5
        // gives 0, below -0.5 gives -1. From 1, so 0.1 gives 2, which falls back to 1, and so 0.2
        // gives 3, which becomes 2.1. From 2.1, so -0.1 gives 1.1, which becomes 1.
        if (!(sp < 2.01f))
        {
            sp = 2.1f;
        }
        if (!(sp >= 2.01f) && !(sp < 0.5f))
        {
            sp = 1;
        }
        if (!(sp >= 0.5f) && !(sp < -0.5f))
        {
            sp = 0;
        }
        if (!(sp >= -0.5f))
        {
            sp = -1;
        }
        // Forward pass of the six clips. It may start when dvornikm1's state reads time 0, the
        // direction is forward, a cycle remains, the sibling's knp49 is true and t5 has passed.
        // The first entry stamps t4 as the pass end, and an entry at or after t4 switches knp7 to
        // backward.
        if (dvornikm1.animation["dvorm11"].time == 0 && !knp7 && knp9 > 0 && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp49"), true) && !(t5 >= t1))
        {
            dvornikm1.animation["dvorm11"].time = 0;
            dvornikm2.animation["dvorm11"].time = 0;
            dvorniks1.animation["dvors11"].time = 0;
            dvornikm3.animation["dvorm22"].time = 0;
            dvornikm4.animation["dvorm22"].time = 0;
            dvorniks2.animation["dvors22"].time = 0;
            dvornikm1.animation["dvorm11"].speed = knp10;
            dvornikm2.animation["dvorm11"].speed = knp10;
            dvorniks1.animation["dvors11"].speed = knp10;
            dvornikm3.animation["dvorm22"].speed = knp10;
            dvornikm4.animation["dvorm22"].speed = knp10;
            dvorniks2.animation["dvors22"].speed = knp10;
            if (!knp8)
            {
                t4 = t1 + dvornikm1.animation["dvorm11"].length;
                knp8 = true;
            }
            dvornikm1.animation.Play("dvorm11");
            dvornikm2.animation.Play("dvorm11");
            dvorniks1.animation.Play("dvors11");
            dvornikm3.animation.Play("dvorm22");
            dvornikm4.animation.Play("dvorm22");
            dvorniks2.animation.Play("dvors22");
            if (!(t4 > t1))
            {
                knp7 = true;
            }
        }
        // Backward pass: all six states start from their clip length at speed -knp10. An entry at
        // or after t4 resets them to time 0 going forward and uses up one cycle: (int)(1 - 0.5f)
        // is 0 and (int)(2 - 0.5f) is 1.
        if (dvornikm1.animation["dvorm11"].time == 0 && knp7 && knp9 > 0 && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp49"), true))
        {
            dvornikm1.animation["dvorm11"].time = dvornikm1.animation["dvorm11"].length;
            dvornikm2.animation["dvorm11"].time = dvornikm2.animation["dvorm11"].length;
            dvorniks1.animation["dvors11"].time = dvorniks1.animation["dvors11"].length;
            dvornikm3.animation["dvorm22"].time = dvornikm3.animation["dvorm22"].length;
            dvornikm4.animation["dvorm22"].time = dvornikm4.animation["dvorm22"].length;
            dvorniks2.animation["dvors22"].time = dvorniks2.animation["dvors22"].length;
            dvornikm1.animation["dvorm11"].speed = -knp10;
            dvornikm2.animation["dvorm11"].speed = -knp10;
            dvorniks1.animation["dvors11"].speed = -knp10;
            dvornikm3.animation["dvorm22"].speed = -knp10;
            dvornikm4.animation["dvorm22"].speed = -knp10;
            dvorniks2.animation["dvors22"].speed = -knp10;
            if (knp8)
            {
                t4 = t1 + dvornikm1.animation["dvorm11"].length;
                knp8 = false;
            }
            dvornikm1.animation.Play("dvorm11");
            dvornikm2.animation.Play("dvorm11");
            dvorniks1.animation.Play("dvors11");
            dvornikm3.animation.Play("dvorm22");
            dvornikm4.animation.Play("dvorm22");
            dvorniks2.animation.Play("dvors22");
            if (!(t4 > t1))
            {
                knp7 = false;
                dvornikm1.animation["dvorm11"].time = 0;
                dvornikm2.animation["dvorm11"].time = 0;
                dvorniks1.animation["dvors11"].time = 0;
                dvornikm3.animation["dvorm22"].time = 0;
                dvornikm4.animation["dvorm22"].time = 0;
                dvorniks2.animation["dvors22"].time = 0;
                dvornikm1.animation["dvorm11"].speed = knp10;
                dvornikm2.animation["dvorm11"].speed = knp10;
                dvorniks1.animation["dvors11"].speed = knp10;
                dvornikm3.animation["dvorm22"].speed = knp10;
                dvornikm4.animation["dvorm22"].speed = knp10;
                dvorniks2.animation["dvors22"].speed = knp10;
                knp9 = (int)(knp9 - 0.5f);
            }
            // Each backward entry pushes the next forward start to t1 + t6, giving the pause set
            // by the current mode.
            t5 = t1 + t6;
        }
        // The six clips stop while the sibling's knp49 is false.
        if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "knp49"), false))
        {
            dvornikm1.animation.Stop("dvorm11");
            dvornikm2.animation.Stop("dvorm11");
            dvorniks1.animation.Stop("dvors11");
            dvornikm3.animation.Stop("dvorm22");
            dvornikm4.animation.Stop("dvorm22");
            dvorniks2.animation.Stop("dvors22");
        }
        // With no cycles left the six clips stop. Modes -1, 1 and 2.1 restore knp9 to 1 on the
        // next frame, but mode 0 does not.
        if (knp9 == 0)
        {
            dvornikm1.animation.Stop("dvorm11");
            dvornikm2.animation.Stop("dvorm11");
            dvorniks1.animation.Stop("dvors11");
            dvornikm3.animation.Stop("dvorm22");
            dvornikm4.animation.Stop("dvorm22");
            dvorniks2.animation.Stop("dvors22");
        }
        // knp49 depends on sv, which is kluch's height stored outside a drag. A height above 3.56,
        // inside the 3.555215 to 3.57106 range, turns the six clips off on later frames.
        if (!(sv <= 3.56f))
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "knp49", false);
        }
        else
        {
            RuntimeServices.SetProperty(GetComponent("knop2"), "knp49", true);
        }
        // Captured last, so on the next frame sw2 and sr2 measure how far sw and sr moved in one
        // frame.
        sw1 = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sw"));
        sr1 = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GetComponent("knop2"), "sr"));
    }

    public virtual void Main()
    {
    }
}
