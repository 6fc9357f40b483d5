/*
 * Drives the vehicle's audio from the Drivetrain, CarController, CarDynamics and Axles components
 * on the same object, and from public flag fields that other code sets. Start creates one child
 * AudioSource per clip through CreateAudioSource, each placed at the local position of a reference
 * object; looping sources start at zero volume. Update turns rising and falling edges of those
 * flags into one-shot clicks and transition sounds, each guarded by a companion latch field, and
 * sets volumes for the gearbox, turbo, retarder and brake loops. FixedUpdate crossfades two
 * families of engine loops by rpm, choosing the family by which cameras are enabled, and sets the
 * wind, skid, scrape and rolling noise for each wheel. The collision callbacks set crash and
 * scrape volumes from the contact's relative velocity and its normal.
 */
using System;
using UnityEngine;

/// <summary>
/// Meant to sit beside CarController, CarDynamics, Drivetrain and Axles: Start fetches all four
/// with GetComponent, and FixedUpdate and AverageWheelVelo read drivetrain, axles and cardynamics
/// every step without checking them, so those components must be present.
/// </summary>
public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from the same GameObject, which overwrites any value set in the Inspector,
    /// so the field is hidden there. The ABS, Pov and brake-noise parts of Update run only while it
    /// is non-null.
    /// </summary>
    [HideInInspector] public CarController carController;

    // Engine sounds
    public AudioClip engineThrottle800;
    /// <summary>
    /// The number in each name is the rpm at which FixedUpdate plays that clip at a pitch of about
    /// 1.0. For example, engineThrottle842 reaches pitch 1.0 at rpm 842. The unsuffixed and za
    /// clips are driven while cam1 or cam2 is enabled.
    /// </summary>
    public AudioClip engineThrottle842;
    public AudioClip engineThrottle1019;
    public AudioClip engineThrottle1366;
    public AudioClip engineThrottle1595;
    public AudioClip engineThrottle2313;
    public AudioClip engineThrottle3032;
    public AudioClip engineThrottle3570;

    /// <summary>
    /// The vn clips take the place of the unsuffixed set while cam3 or cam4 is enabled and are
    /// scaled by ag instead of af. Their numbers again give the rpm at which each one plays near
    /// pitch 1.0.
    /// </summary>
    public AudioClip engineThrottle817vn;
    public AudioClip engineThrottle841vn;
    public AudioClip engineThrottle1141vn;
    public AudioClip engineThrottle2151vn;
    public AudioClip engineThrottle2866vn;
    public AudioClip engineThrottle3534vn;

    /// <summary>
    /// The za clips form the second family for cam1 and cam2. They are weighted by lo/19.32, while
    /// the unsuffixed clips take (19.32 - lo)/19.32. The zavn clips below play the same part for
    /// cam3 and cam4.
    /// </summary>
    public AudioClip engineThrottle1595za;
    public AudioClip engineThrottle2173za;
    public AudioClip engineThrottle2728za;

    public AudioClip engineThrottle1080zavn;
    public AudioClip engineThrottle1312zavn;
    public AudioClip engineThrottle1942zavn;
    public AudioClip engineThrottle2811zavn;

    /// <summary>
    /// One looping source per engine clip, all placed at enginePos. Start creates them playing at
    /// zero volume, and FixedUpdate rewrites their volume and pitch every physics step.
    /// </summary>
    private AudioSource engineThrottleSource800;
    private AudioSource engineThrottleSource842;
    private AudioSource engineThrottleSource1019;
    private AudioSource engineThrottleSource1366;
    private AudioSource engineThrottleSource1595;
    private AudioSource engineThrottleSource2313;
    private AudioSource engineThrottleSource3032;
    private AudioSource engineThrottleSource3570;

    private AudioSource engineThrottleSource817vn;
    private AudioSource engineThrottleSource841vn;
    private AudioSource engineThrottleSource1141vn;
    private AudioSource engineThrottleSource2151vn;
    private AudioSource engineThrottleSource2866vn;
    private AudioSource engineThrottleSource3534vn;

    private AudioSource engineThrottleSource1595za;
    private AudioSource engineThrottleSource2173za;
    private AudioSource engineThrottleSource2728za;

    private AudioSource engineThrottleSource1080zavn;
    private AudioSource engineThrottleSource1312zavn;
    private AudioSource engineThrottleSource1942zavn;
    private AudioSource engineThrottleSource2811zavn;

    /// <summary>
    /// A rising edge of sbros1 or sbros2 plays TormozOtp once, on TormSourceOtp1 or TormSourceOtp2
    /// respectively. sbros11 and sbros21 are the latches and are cleared when the matching input
    /// goes false.
    /// </summary>
    public bool sbros1;
    public bool sbros11;
    public bool sbros2;
    public bool sbros21;
    /// <summary>
    /// Compared exactly against 12, 21, 23, 32, 34 and 43 while a shift is flagged, to pick which
    /// transition clip plays. Any other value plays none.
    /// </summary>
    public float perekl;
    /// <summary>
    /// Set once a transition clip has played for the current shift. It is cleared on any Update in
    /// which drivetrain.shiftTriggered is false.
    /// </summary>
    public bool prk;

    //КПП
    public AudioClip most1;
    /// <summary>
    /// These are non-looping transition clips, and at most one of them plays per shift, selected by
    /// perekl.
    /// </summary>
    public AudioClip most12;
    public AudioClip most2;
    public AudioClip most21;
    public AudioClip most23;
    public AudioClip most3;
    public AudioClip most32;
    public AudioClip most34;
    public AudioClip most4;
    public AudioClip most43;

    /// <summary>
    /// Most1 to Most4 loop from Start at zero volume. The six transition sources are created idle
    /// and are used only through PlayOneShot.
    /// </summary>
    private AudioSource Most1Source;
    private AudioSource Most12Source;
    private AudioSource Most2Source;
    private AudioSource Most21Source;
    private AudioSource Most23Source;
    private AudioSource Most3Source;
    private AudioSource Most32Source;
    private AudioSource Most34Source;
    private AudioSource Most4Source;
    private AudioSource Most43Source;

    /// <summary>
    /// Indexed by gear in the retarder formula. Index 1 holds a zero ratio, which is why Update
    /// excludes that gear there; index 0 is negative, so retarderfl goes negative in gear 0.
    /// </summary>
    public float[] gearRatios = {-2.66f, 0, 2.66f, 1.91f, 1.39f, 1.00f, 0.71f};
    /// <summary>
    /// Multiplied with the gear ratio to turn rpm into retarderfl. In gear 2 this gives 2.66 × 5.14
    /// = 13.67.
    /// </summary>
    public float mostratio = 5.14f;
    /// <summary>
    /// Selects the gearbox loop in Update: 0 and 2 drive Most1 by rpm, 1 mutes all four, and 3 to 5
    /// select Most2 to Most4. Any other value leaves the volumes as they were.
    /// </summary>
    public int gear = 1;

    //Масса кузова
    public bool knp49;
    /// <summary>
    /// Latch for knp49: it is set when massa plays on knp49's rising edge and cleared when knp49
    /// goes false. knp49 itself also gates the washer one-shot and the Pov clicks.
    /// </summary>
    public bool knp49f;
    public AudioClip massa;
    private AudioSource MassaSource;

    //Турбина
    public float turbo;
    /// <summary>
    /// turbo is rpm/1500 capped at 1, recomputed every Update. These three clips crossfade at 0.56
    /// and 0.84 of that range.
    /// </summary>
    public AudioClip turbo56;
    public AudioClip turbo84;
    public AudioClip turbo100;

    private AudioSource TurboSource56;
    private AudioSource TurboSource84;
    private AudioSource TurboSource100;

    //кнопки
    public bool knp1;
    /// <summary>
    /// Each knpN/knpNf pair is an edge detector. A true knpN with a clear latch plays knopnag and
    /// sets the latch; a false knpN with a set latch plays knopotp and clears it. Holding a button
    /// therefore produces one click per edge, not one per frame.
    /// </summary>
    public bool knp1f;
    public bool knp2;
    public bool knp2f;
    public bool knp3;
    public bool knp3f;
    public bool knp4;
    public bool knp4f;


    /// <summary>
    /// Two latches per switch for dvr1, dvr2 and dvr4. The f1 latch plays knopnag on the switch's
    /// rising edge and knopotp on its falling edge, and the f2 latch does the reverse, so every
    /// change plays both clicks.
    /// </summary>
    public bool knp11f1;
    public bool knp12f1;
    public bool knp13f1;
    public bool knp14f1;

    public bool knp11f2;
    public bool knp12f2;
    public bool knp13f2;
    public bool knp14f2;

    public bool knp16;
    public bool knp16f;
    public bool knp23;
    public bool knp23f;
    public bool knp24;
    public bool knp24f;
    public bool knp25;
    public bool knp25f;
    public bool knp26;
    public bool knp26f;
    public bool knp27;
    public bool knp27f;
    public bool knp28;
    public bool knp28f;
    /// <summary>
    /// knopnag and knopotp are shared by every knp and dvr edge detector in Update. They play
    /// through KnopNagSource and KnopOtpSource, so simultaneous edges overlap on those two sources.
    /// </summary>
    public AudioClip knopnag;
    public AudioClip knopotp;

    public bool knp29;
    /// <summary>
    /// Latch for knp29. Its rising edge plays signalnag once; SignalDltSource then loops at full
    /// volume while knp29 stays true and is muted on release.
    /// </summary>
    public bool knp29f;
    public AudioClip signalnag;
    public AudioClip signaldlt;
    public AudioClip signalotp;

    /// <summary>
    /// A rising edge of knp6 plays steklochist once, but only while knp49 is true. knp7 is the
    /// latch and is cleared when knp6 goes false. If knp49 is false at the press, knp7 stays clear,
    /// so the sound plays later if knp49 turns true while knp6 is still held.
    /// </summary>
    public bool knp6;
    public bool knp7;
    public GameObject dvornik1;
    public GameObject dvornik2;
    public AudioClip steklochist;

    private AudioSource KnopNagSource;
    private AudioSource KnopOtpSource;
    private AudioSource SignalNagSource;
    private AudioSource SignalDltSource;
    private AudioSource SignalOtpSource;
    /// <summary>
    /// Both sources use the same clip, at dvornik1 and dvornik2. Update sets both volumes to 1 each
    /// frame, but only the first is played.
    /// </summary>
    private AudioSource SteklOchist1Source;
    private AudioSource SteklOchist2Source;


    //Ролет
    public AudioClip podveska;
    /// <summary>
    /// roolf1 arms the roolend one-shot. It is cleared while knp is 20 and sr2 exceeds 0.5, and set
    /// again once roolend plays after knp leaves 20. Because it starts false, roolend also plays on
    /// the first Update if knp is not 20.
    /// </summary>
    public bool roolf1;
    /// <summary>
    /// A rising edge of roolf2 plays roolzak, but only while rool sits below local y 5.07. roolf3
    /// latches that edge until roolf2 goes false.
    /// </summary>
    public bool roolf2;
    public bool roolf3;
    /// <summary>
    /// Sets RoolVitSource's pitch as sr2/10, so an sr2 of 10 gives pitch 1. The loop is audible
    /// only while sr2 is above 0.5.
    /// </summary>
    public float sr2;
    public GameObject rool;
    public AudioClip roolend;
    public AudioClip roolvit;
    public AudioClip roolzak;

    private AudioSource RoolEndSource;
    private AudioSource RoolVitSource;
    private AudioSource RoolZakSource;


// Retarder sounds
    public float retarderfl;
    /// <summary>
    /// retarderf is the requested state and retarderf1 the state last acted on. Start copies one
    /// into the other so that no engage or release sound plays on the first frame.
    /// </summary>
    public bool retarderf;
    public bool retarderf1;
    public AudioClip ruchsteckl;
    public AudioClip retarder47;
    public AudioClip retarder104;
    public AudioClip retarder160;
    public AudioClip retarder209;

    public AudioClip retarderoff;
    /// <summary>
    /// Engage clips chosen by retarderfl at the moment retarderf turns on: on80 below 80, on85 from
    /// 80 to 85, and on216 from 85 up. retarderonstr is layered on each of them.
    /// </summary>
    public AudioClip retarderon80;
    public AudioClip retarderon85;
    public AudioClip retarderon216;
    public AudioClip retarderonstr;

    /// <summary>
    /// Looping retarder sources crossfaded by retarderfl at 47, 104, 160 and 209. Each also plays
    /// at pitch 1.0 when retarderfl equals its number.
    /// </summary>
    private AudioSource retarderSource47;
    private AudioSource retarderSource104;
    private AudioSource retarderSource160;
    private AudioSource retarderSource209;

    private AudioSource retarderSourceOff;
    private AudioSource retarderSourceOn80;
    private AudioSource retarderSourceOn85;
    private AudioSource retarderSourceOn216;
    private AudioSource retarderSourceOnStr;

    //Дворники - 1 скор
    public bool dvr1;
    public bool dvr1f;
    public bool dvr1f1;
    public GameObject dvr1M;
    public AudioClip dvr1A;
    public AudioClip dvr1A1;
    public AudioClip dvr1A2;

    private AudioSource DVR1Asource;
    private AudioSource DVR1A1source;
    private AudioSource DVR1A2source;

    //Дворники - 2 скор
    public bool dvr2;
    public bool dvr2f;
    public bool dvr2f1;
    public GameObject dvr2M;
    public AudioClip dvr2A;
    public AudioClip dvr2A1;
    public AudioClip dvr2A2;

    private AudioSource DVR2Asource;
    private AudioSource DVR2A1source;
    private AudioSource DVR2A2source;

    //Дворники - прерывистый
    public bool dvr3;
    public bool dvr3f;
    public bool dvr3f1;
    public GameObject dvr3M;
    public AudioClip dvr3A;
    public AudioClip dvr3A2;

    private AudioSource DVR3Asource;
    private AudioSource DVR3A1source;
    private AudioSource DVR3A2source;

    public GameObject dvr4M;
    /// <summary>
    /// Latches for the second source group driven by dvr3, which uses the DVR4 sources. dvr6Mf and
    /// dvr6Mf1 play the same part for dvr4's second group, the DVR6 sources.
    /// </summary>
    public bool dvr4Mf;
    public bool dvr4Mf1;
    public bool dvr4;
    public bool dvr4f;
    public bool dvr4f1;

    private AudioSource DVR4Asource;
    private AudioSource DVR4A1source;
    private AudioSource DVR4A2source;

    public GameObject dvr5M;
    private AudioSource DVR5Asource;
    private AudioSource DVR5A1source;
    private AudioSource DVR5A2source;

    public GameObject dvr6M;
    public bool dvr6Mf;
    public bool dvr6Mf1;
    private AudioSource DVR6Asource;
    private AudioSource DVR6A1source;
    private AudioSource DVR6A2source;

    /// <summary>
    /// Set in FixedUpdate once drivetrain.go is true, and not cleared in this class.
    /// </summary>
    public bool go1;
    /// <summary>
    /// Latch so that engineThrottleOn1 plays once per period in which drivetrain.po is true; it is
    /// cleared when po goes false.
    /// </summary>
    public bool po1;

    /// <summary>
    /// Mirrors carController.ABSTriggered each Update.
    /// </summary>
    public bool ABSf0;
    /// <summary>
    /// ABSf1 counts consecutive Updates with ABS triggered and ABSf2 counts Updates without. A
    /// count of exactly 1 marks the first frame of a change, and that frame plays the matching
    /// clip.
    /// </summary>
    public int ABSf1;
    public int ABSf2;

    /// <summary>
    /// Povf0 is the input and Povf2 the state last played. Changes in Povf0 sound only while both
    /// Povf1 and knp49 are true.
    /// </summary>
    public bool Povf0;
    public bool Povf1;
    public bool Povf2;

    /// <summary>
    /// Weight between the two clip families of each camera set. The unsuffixed and vn loops are
    /// scaled by (19.32 - lo)/19.32, and the za and zavn loops by lo/19.32. With lo 0 only the
    /// first family sounds, and with lo 4.83 the split is 0.75 to 0.25. Outside 0 to 19.32, one of
    /// the two factors turns negative.
    /// </summary>
    public float lo;
    /// <summary>
    /// Its magnitude sets FortDvigsource's pitch as |sw2|/20, and zero mutes the loop. For example,
    /// sw2 of -10 gives pitch 0.5.
    /// </summary>
    public float sw2;

    /// <summary>
    /// Mode value read by Update: 19 enables the Fortochka sounds and 20 the rool sounds. Any other
    /// value mutes both moving loops.
    /// </summary>
    public int knp;

    public GameObject Fortochka;
    private AudioSource FortDvigsource;
    private AudioSource FortOtkrsource;
    private AudioSource FortZakrsource;
    public AudioClip Fortochkadvg;
    public AudioClip Fortochkaotk;
    public AudioClip Fortochkazak;
    /// <summary>
    /// These arm the closing and opening end clicks. Both are set while Fortochka's local z lies
    /// strictly between 1.11 and 1.45, and each is cleared when its click plays.
    /// </summary>
    public bool fortf1;
    public bool fortf2;

    /// <summary>
    /// Any change of ga between Updates plays KnopKPP once. ga1 holds the last value, and Start
    /// copies ga into it so that nothing sounds at start.
    /// </summary>
    public int ga;
    public int ga1;
    public AudioClip KnopKPP;
    private AudioSource KnopKPPSource;

    // Other sounds
    public AudioClip engineThrottleOff;
    public AudioClip engineThrottleOn;
    public AudioClip engineThrottleOn1;
    public AudioClip engineThrottleOn2;
    public AudioClip engineThrottleOn3;
    public AudioClip engineNoThrottle;
    public AudioClip startEngine;
    public float engineThrottleVolume = 0.35f;
    public float engineThrottlePitchFactor = 1.0f;
    public float engineNoThrottleVolume = 0.35f;
    public float engineNoThrottlePitchFactor = 1.0f;
    public float startEngineVolume = 1.0f;
    public float startEnginePitch = 1.0f;
    public GameObject enginePosition;
    /// <summary>
    /// Multiplier applied while cam1 or cam2 is enabled, to the unsuffixed and za engine loops, the
    /// Most loops and clips, the turbo loops and the idle one-shots. The retarder volumes use it
    /// regardless of camera.
    /// </summary>
    public float af=0.2f;
    /// <summary>
    /// Multiplier for the vn and zavn engine loops while cam3 or cam4 is enabled.
    /// </summary>
    public float ag=0.2f;

    // Cam
    public Camera cam1;
    /// <summary>
    /// Which of these is enabled selects the engine clip set in FixedUpdate and whether Update
    /// scales volumes by af. All four are read every frame, so each must be assigned.
    /// </summary>
    public Camera cam2;
    public Camera cam3;
    public Camera cam4;

    private AudioSource engineThrottleSourceOff;
    private AudioSource engineThrottleSourceOn;
    private AudioSource engineThrottleSourceOn1;
    private AudioSource engineThrottleSourceOn2;
    private AudioSource engineThrottleSourceOn3;
    private AudioSource engineNoThrottleSource;
    private AudioSource startEngineSource;

    //Тормознуха
    public GameObject panelPosition;
    /// <summary>
    /// Optional anchors. For each sound placed there, Start takes the anchor's localPosition, or
    /// this object's origin when the anchor is unset.
    /// </summary>
    public GameObject pmostPosition;
    public GameObject zmostPosition;
    public GameObject ppkolPosition;
    public GameObject plkolPosition;
    public GameObject zpkolPosition;
    public GameObject zlkolPosition;
    // Transmission/gear sound
    public AudioClip transmission;
    public float transmissionVolume = 0.5f;
    public float transmissionVolumeReverse = 0.5f;
    public float transmissionSourcePitch = 1.0f;
    private AudioSource transmissionSource;
    // Brake noise
    public AudioClip brakeNoise;
    /// <summary>
    /// Three brake loops crossfaded by carController.brake: brakeNoise below 0.5, fading out by
    /// 0.6; brakeNoise0 between 0.5 and 0.7; and brakeNoise1 from 0.5 up.
    /// </summary>
    public AudioClip brakeNoise0;
    public AudioClip brakeNoise1;
    public float brakeNoiseVolume = 0.2f;
    private AudioSource brakeNoiseSource;
    private AudioSource brakeNoiseSource0;
    private AudioSource brakeNoiseSource1;
    /// <summary>
    /// Any change of sp from the value stored in sp2 plays ruchsteckl once. Both start at 0.
    /// </summary>
    public float sp=0f;
    public float sp2=0f;

    /// <summary>
    /// Compared with 0.5: falling below it plays RuchnikOtp and rising to 0.5 or more plays
    /// RuchnikNag. ruchf1 records which of the two played last.
    /// </summary>
    public float ruch=0f;

    /// <summary>
    /// A nonzero torn5 selects the TormozNag sounds, with pitch stepped by torn5. A torn5 of zero
    /// with a nonzero torn6 selects TormozOtp. davl1 and davl2 divided by 8 set the volumes of the
    /// sources at pmostPosition and zmostPosition.
    /// </summary>
    public float torn5;
    public float torn6;
    public float davl1;
    public float davl2;
    public bool ruchf1;
    public bool tornf1;

    /// <summary>
    /// Input and held peak for each of the four podveska loops. The held value follows rises in the
    /// input, is capped, drives the volume times 4, and then drops by 0.01 per Update.
    /// </summary>
    public float ppkoldavl;
    public float ppkoldavl1;
    public float plkoldavl;
    public float plkoldavl1;

    public float zpkoldavl;
    public float zpkoldavl1;
    public float zlkoldavl;
    public float zlkoldavl1;

    // Tire skid sounds
    public AudioClip skid;
    public float skidVolume = 1.0f;
    public float skidPitchFactor = 1.0f;
    /// <summary>
    /// Holds one entry per element of axles.allWheels, in the same order. FixedUpdate indexes this
    /// array and rollingNoiseSource with the same counter k.
    /// </summary>
    private AudioSource[] skidSource;
    // Crash sounds
    public AudioClip crashHiSpeed;
    public float crashHighVolume = 0.75f;
    public AudioClip crashLowSpeed;
    public float crashLowVolume = 0.7f;
    private AudioSource crashHiSpeedSource;
    private AudioSource crashLowSpeedSource;
    // Scrape noise
    public AudioClip scrapeNoise;
    public float scrapeNoiseVolume = 1.0f;
    private AudioSource scrapeNoiseSource;

    //ABS
    public AudioClip ABSTriggerON;
    public AudioClip ABSTriggerOFF;
    public float ABSTriggerVolume = 0.2f;

    //Тормоза
    public AudioClip TormozOtp;
    public AudioClip TormozNag;
    public float TormVolume = 0.8f;

    //Ручной тормоз
    public AudioClip RuchnikOtp;
    public AudioClip RuchnikNag;

    private AudioSource ppkolzvuk1;
    private AudioSource plkolzvuk1;
    private AudioSource zpkolzvuk1;
    private AudioSource zlkolzvuk1;
    private AudioSource ruchsteklsource;

    private AudioSource TormSourceOtp1;
    private AudioSource TormSourceOtp2;
    private AudioSource TormSourceNag1;
    private AudioSource TormSourceNag2;
    private AudioSource RuchSourceOtp2;
    private AudioSource RuchSourceNag2;

    private AudioSource ABSTriggerSourceOn;
    private AudioSource ABSTriggerSourceOff;
    //Pov
    public AudioClip PovON;
    public AudioClip PovOFF;
    public float PovVolume = 0.2f;

    private AudioSource PovSourceOn;
    private AudioSource PovSourceOff;

    // Gear shift sounds
    public AudioClip shiftTrigger;
    public float shiftTriggerVolume = 1.0f;
    private AudioSource shiftTriggerSource;
    // Wind noise
    public AudioClip wind;
    public float windVolume = 1.0f;
    private AudioSource windSource;
    //Rolling noise
    public AudioClip rollingNoiseGrass;
    public AudioClip rollingNoiseSand;
    public AudioClip rollingNoiseOffroad;
    /// <summary>
    /// Parallel to skidSource. Each source is created stopped with the grass clip, and FixedUpdate
    /// switches its clip per wheel according to surface type.
    /// </summary>
    private AudioSource[] rollingNoiseSource;

    //Дворники
    public float t1;
    public float t2;
    public float t3;
    public float t4;
    public float t5;
    public float i1;

    // Drivetrain and axles
    private CarDynamics cardynamics;
    private Drivetrain drivetrain;
    private Axles axles;

    /// <summary>
    /// Set in FixedUpdate when any wheel reports rimScraping. OnCollisionExit leaves the scrape
    /// loop alone while it is true.
    /// </summary>
    private bool rimScraping;
    private float volumeFactor;
    /// <summary>
    /// Scratch counters: i is used for building the per-wheel arrays in Start, and k for walking
    /// them in FixedUpdate.
    /// </summary>
    private int i;
    private int k;

    /// <summary>
    /// Caches the components, captures the anchor positions and creates every AudioSource. Update
    /// and FixedUpdate use these sources without null checks, so Start must complete first.
    /// </summary>
    private void Start()
    {
        carController = GetComponent<CarController>();

        cardynamics = GetComponent<CarDynamics>();
        drivetrain = GetComponent<Drivetrain>();
        axles = GetComponent<Axles>();
        // Copying the current values here keeps the change detectors for ga and retarderf from
        // firing on the first Update.
        ga1 = ga;
        retarderf1 = retarderf;
// Position sources
        Vector3 enginePos = Vector3.zero;
        Vector3 panelPos = Vector3.zero;
        Vector3 pmostpos = Vector3.zero;
        Vector3 zmostpos = Vector3.zero;
        Vector3 ppkolpos = Vector3.zero;
        Vector3 plkolpos = Vector3.zero;
        Vector3 zpkolpos = Vector3.zero;
        Vector3 zlkolpos = Vector3.zero;

        Vector3 fortpos = Vector3.zero;

        Vector3 dvr1Mpos = Vector3.zero;
        Vector3 dvr2Mpos = Vector3.zero;
        Vector3 dvr3Mpos = Vector3.zero;
        Vector3 dvr4Mpos = Vector3.zero;
        Vector3 dvr5Mpos = Vector3.zero;
        Vector3 dvr6Mpos = Vector3.zero;
        Vector3 roolmpos = Vector3.zero;

        Vector3 dvornik1pos = Vector3.zero;
        Vector3 dvornik2pos = Vector3.zero;

        // Anchors left unassigned keep Vector3.zero, which places their sources at this object's
        // origin.
        if (enginePosition != null)
        {
            enginePos = enginePosition.transform.localPosition;
        }
        if (panelPosition != null)
        {
            panelPos = panelPosition.transform.localPosition;
        }
        if (pmostPosition != null)
        {
            pmostpos = pmostPosition.transform.localPosition;
        }
        if (zmostPosition != null)
        {
            zmostpos = zmostPosition.transform.localPosition;
        }
        if (ppkolPosition != null)
        {
            ppkolpos = ppkolPosition.transform.localPosition;
        }
        if (plkolPosition != null)
        {
            plkolpos = plkolPosition.transform.localPosition;
        }
        if (zpkolPosition != null)
        {
            zpkolpos = zpkolPosition.transform.localPosition;
        }
        if (zlkolPosition != null)
        {
            zlkolpos = zlkolPosition.transform.localPosition;
        }
if (Fortochka != null)
        { 
            fortpos = Fortochka.transform.localPosition;
        }
        // These references are read without a null check, so the six dvr anchors, rool, dvornik1
        // and dvornik2 must all be assigned in the Inspector.
        dvr1Mpos = dvr1M.transform.localPosition;
        dvr2Mpos = dvr2M.transform.localPosition;
        dvr3Mpos = dvr3M.transform.localPosition;
        dvr4Mpos = dvr4M.transform.localPosition;
        dvr5Mpos = dvr5M.transform.localPosition;
        dvr6Mpos = dvr6M.transform.localPosition;
        roolmpos = rool.transform.localPosition;

        dvornik1pos = dvornik1.transform.localPosition;
        dvornik2pos = dvornik2.transform.localPosition;
// Create audio sources for engine sounds

        engineThrottleSource800 = CreateAudioSource(engineThrottle800, true, true, enginePos);
        engineThrottleSource842 = CreateAudioSource(engineThrottle842, true, true, enginePos);
        engineThrottleSource1019 = CreateAudioSource(engineThrottle1019, true, true, enginePos);
        engineThrottleSource1366 = CreateAudioSource(engineThrottle1366, true, true, enginePos);
        engineThrottleSource1595 = CreateAudioSource(engineThrottle1595, true, true, enginePos);
        engineThrottleSource2313 = CreateAudioSource(engineThrottle2313, true, true, enginePos);
        engineThrottleSource3032 = CreateAudioSource(engineThrottle3032, true, true, enginePos);
        engineThrottleSource3570 = CreateAudioSource(engineThrottle3570, true, true, enginePos);

        engineThrottleSource817vn = CreateAudioSource(engineThrottle817vn, true, true, enginePos);
        engineThrottleSource841vn = CreateAudioSource(engineThrottle841vn, true, true, enginePos);
        engineThrottleSource1141vn = CreateAudioSource(engineThrottle1141vn, true, true, enginePos);
        engineThrottleSource2151vn = CreateAudioSource(engineThrottle2151vn, true, true, enginePos);
        engineThrottleSource2866vn = CreateAudioSource(engineThrottle2866vn, true, true, enginePos);
        engineThrottleSource3534vn = CreateAudioSource(engineThrottle3534vn, true, true, enginePos);


        engineThrottleSource1595za = CreateAudioSource(engineThrottle1595za, true, true, enginePos);
        engineThrottleSource2173za = CreateAudioSource(engineThrottle2173za, true, true, enginePos);
        engineThrottleSource2728za = CreateAudioSource(engineThrottle2728za, true, true, enginePos);

        engineThrottleSource1080zavn = CreateAudioSource(engineThrottle1080zavn, true, true, enginePos);
        engineThrottleSource1312zavn = CreateAudioSource(engineThrottle1312zavn, true, true, enginePos);
        engineThrottleSource1942zavn = CreateAudioSource(engineThrottle1942zavn, true, true, enginePos);
        engineThrottleSource2811zavn = CreateAudioSource(engineThrottle2811zavn, true, true, enginePos);

// Create audio sources for КПП sounds

        Most1Source = CreateAudioSource(most1, true, true, zmostpos);
        Most2Source = CreateAudioSource(most2, true, true, zmostpos);
        Most3Source = CreateAudioSource(most3, true, true, zmostpos);
        Most4Source = CreateAudioSource(most4, true, true, zmostpos);

        // Transition clips are created idle. Update starts them with PlayOneShot when a shift is
        // flagged and perekl matches.
        Most12Source = CreateAudioSource(most12, false, false, zmostpos);
        Most21Source = CreateAudioSource(most21, false, false, zmostpos);
        Most23Source = CreateAudioSource(most23, false, false, zmostpos);
        Most32Source = CreateAudioSource(most32, false, false, zmostpos);
        Most34Source = CreateAudioSource(most34, false, false, zmostpos);
        Most43Source = CreateAudioSource(most43, false, false, zmostpos);

// Create audio sources для кузова
        MassaSource = CreateAudioSource(massa, false, false, panelPos);

// Create audio sources для турбины
        TurboSource56 = CreateAudioSource(turbo56, true, true, enginePos);
        TurboSource84 = CreateAudioSource(turbo84, true, true, enginePos);
        TurboSource100 = CreateAudioSource(turbo100, true, true, enginePos);

// Create audio sources для кнопок
        KnopNagSource = CreateAudioSource(knopnag, false, false, panelPos);
        KnopOtpSource = CreateAudioSource(knopotp, false, false, panelPos);

// Create audio sources for retarder
        retarderSource47 = CreateAudioSource(retarder47, true, true, enginePos);
        retarderSource104 = CreateAudioSource(retarder104, true, true, enginePos);
        retarderSource160 = CreateAudioSource(retarder160, true, true, enginePos);
        retarderSource209 = CreateAudioSource(retarder209, true, true, enginePos);

        // Engage and release one-shots for the retarder. Unlike the four looping sources, they
        // keep the default volume until Update sets it.
        retarderSourceOff = CreateAudioSource(retarderoff, false, false, enginePos);
        retarderSourceOn80 = CreateAudioSource(retarderon80, false, false, enginePos);
        retarderSourceOn85 = CreateAudioSource(retarderon85, false, false, enginePos);
        retarderSourceOn216 = CreateAudioSource(retarderon216, false, false, enginePos);
        retarderSourceOnStr = CreateAudioSource(retarderonstr, false, false, enginePos);

// Create audio sources for washers
        SteklOchist1Source = CreateAudioSource(steklochist, false, false, dvornik1pos);
        // The same clip is used for both positions, so each position gets its own voice.
        SteklOchist2Source = CreateAudioSource(steklochist, false, false, dvornik2pos);

// Create audio sources for Подвески
        ppkolzvuk1 = CreateAudioSource(podveska, true, true, ppkolpos);
        // Four looping suspension sources at the corner anchors, started at zero volume. Update
        // raises them from the held ppkoldavl1-style values.
        plkolzvuk1 = CreateAudioSource(podveska, true, true, plkolpos);
        zpkolzvuk1 = CreateAudioSource(podveska, true, true, zpkolpos);
        zlkolzvuk1 = CreateAudioSource(podveska, true, true, zlkolpos);
        // Non-looping sources keep the default volume of 1, which is why this one is lowered
        // separately near the end of Start.
        ruchsteklsource = CreateAudioSource(ruchsteckl, false, false, panelPos);

// Create audio sources for Кнопка КПП
        KnopKPPSource = CreateAudioSource(KnopKPP, false, false, panelPos);
// Create audio sources for Двегатели дворников

        DVR1Asource = CreateAudioSource(dvr1A, false, false, dvr1Mpos);
        // Each dvr group gets three sources at its own anchor. Groups 3 to 6 reuse clips from
        // groups 1 to 3; for example, DVR4A1source plays dvr2A1.
        DVR1A1source = CreateAudioSource(dvr1A1, false, false, dvr1Mpos);
        DVR1A2source = CreateAudioSource(dvr1A2, false, false, dvr1Mpos);
        DVR2Asource = CreateAudioSource(dvr2A, false, false, dvr2Mpos);
        DVR2A1source = CreateAudioSource(dvr2A1, false, false, dvr2Mpos);
        DVR2A2source = CreateAudioSource(dvr2A2, false, false, dvr2Mpos);
        DVR3Asource = CreateAudioSource(dvr3A, false, false, dvr3Mpos);
        DVR3A1source = CreateAudioSource(dvr1A1, false, false, dvr3Mpos);
        DVR3A2source = CreateAudioSource(dvr3A2, false, false, dvr3Mpos);
        DVR4Asource = CreateAudioSource(dvr3A, false, false, dvr4Mpos);
        DVR4A1source = CreateAudioSource(dvr2A1, false, false, dvr4Mpos);
        DVR4A2source = CreateAudioSource(dvr3A2, false, false, dvr4Mpos);
        DVR5Asource = CreateAudioSource(dvr3A, false, false, dvr5Mpos);
        DVR5A1source = CreateAudioSource(dvr1A1, false, false, dvr5Mpos);
        DVR5A2source = CreateAudioSource(dvr3A2, false, false, dvr5Mpos);
        DVR6Asource = CreateAudioSource(dvr3A, false, false, dvr6Mpos);
        DVR6A1source = CreateAudioSource(dvr2A1, false, false, dvr6Mpos);
        DVR6A2source = CreateAudioSource(dvr3A2, false, false, dvr6Mpos);

// Idle and throttle one-shots for FixedUpdate. Only On2 loops, because its volume is held while
// rpm stays under 350.
engineThrottleSourceOff = CreateAudioSource(engineThrottleOff, false, false, enginePos);
        engineThrottleSourceOn = CreateAudioSource(engineThrottleOn, false, false, enginePos);
        engineThrottleSourceOn1 = CreateAudioSource(engineThrottleOn1, false, false, enginePos);
        engineThrottleSourceOn2 = CreateAudioSource(engineThrottleOn2, true, true, enginePos);
        engineThrottleSourceOn3 = CreateAudioSource(engineThrottleOn3, false, false, enginePos);
        // The engineNoThrottle loop is started at zero volume and is not raised by any code here.
        engineNoThrottleSource = CreateAudioSource(engineNoThrottle, true, true, enginePos);
//Signals
        SignalNagSource = CreateAudioSource(signalnag, false, false, panelPos);
        // Only the middle signal source loops. Update switches its volume between 0 and 1 while
        // knp29 is held.
        SignalDltSource = CreateAudioSource(signaldlt, true, true, panelPos);
        SignalOtpSource = CreateAudioSource(signalotp, false, false, panelPos);
//Roll
        RoolEndSource = CreateAudioSource(roolend, false, false, roolmpos);
        // RoolVit loops for the duration of the movement; the end and closing clips are one-shots.
        RoolVitSource = CreateAudioSource(roolvit, true, true, roolmpos);
        RoolZakSource = CreateAudioSource(roolzak, false, false, roolmpos);
//Окно
        FortDvigsource = CreateAudioSource(Fortochkadvg, true, true, fortpos);
        // The moving loop plays continuously from here at zero volume. Update raises it only while
        // the Fortochka is between its end positions.
        FortOtkrsource = CreateAudioSource(Fortochkaotk, false, false, fortpos);
        FortZakrsource = CreateAudioSource(Fortochkazak, false, false, fortpos);

// Тормоза
        TormSourceOtp1 = CreateAudioSource(TormozOtp, false, false, pmostpos);
        // Release and apply clips each get a source at both anchors, so the volumes from davl1 and
        // davl2 can differ.
        TormSourceOtp2 = CreateAudioSource(TormozOtp, false, false, zmostpos);
        TormSourceNag1 = CreateAudioSource(TormozNag, false, false, pmostpos);
        TormSourceNag2 = CreateAudioSource(TormozNag, false, false, zmostpos);

// Ручной тормоз
        RuchSourceOtp2 = CreateAudioSource(RuchnikOtp, false, false, zmostpos);
        RuchSourceNag2 = CreateAudioSource(RuchnikNag, false, false, zmostpos);
        
        // The transmission loop starts at zero volume. FixedUpdate mutes it whenever the clutch
        // position or the ratio is zero.
        transmissionSource = CreateAudioSource(transmission, true, true, zmostpos); 

// Create audio sources for other sounds
        brakeNoiseSource = CreateAudioSource(brakeNoise, true, true, Vector3.zero);
        // The brake loops sit at this object's origin rather than an anchor.
        brakeNoiseSource0 = CreateAudioSource(brakeNoise0, true, true, Vector3.zero);
        brakeNoiseSource1 = CreateAudioSource(brakeNoise1, true, true, Vector3.zero);
// Start engine source
        startEngineSource = CreateAudioSource(startEngine, true, false, enginePos);
        // CreateAudioSource zeroes the volume of looping sources, so the starter's volume and
        // pitch must be set after it. It loops but is not started here; Update starts it.
        startEngineSource.volume = startEngineVolume;
        startEngineSource.pitch = startEnginePitch;
// Wheel skid audio sources
        Array.Resize(ref skidSource, axles.allWheels.Length);
        // skidSource is sized to the wheel count before filling it. skidSource[i] then matches
        // allWheels[i], which FixedUpdate relies on when it indexes with k.
        i = 0;
        foreach (Wheel w in axles.allWheels)
        {
            skidSource[i] = CreateAudioSource(skid, true, true, w.transform.localPosition);
            i++;
        }
// Crash sounds
        crashHiSpeedSource = CreateAudioSource(crashHiSpeed, false, false, Vector3.zero);
        crashLowSpeedSource = CreateAudioSource(crashLowSpeed, false, false, Vector3.zero);
        scrapeNoiseSource = CreateAudioSource(scrapeNoise, false, false, Vector3.zero);

// ABS Trigger audio source
        ABSTriggerSourceOn = CreateAudioSource(ABSTriggerON, false, false, panelPos);
        ABSTriggerSourceOff = CreateAudioSource(ABSTriggerOFF, false, false, panelPos);
        // ABS and Pov clips are one-shots at panelPos with their volume fixed here. In the editor,
        // FixedUpdate reapplies ABSTriggerVolume every step.
        ABSTriggerSourceOn.volume = ABSTriggerVolume;
        ABSTriggerSourceOff.volume = ABSTriggerVolume;
// Pov Trigger audio source
        PovSourceOn = CreateAudioSource(PovON, false, false, panelPos);
        PovSourceOff = CreateAudioSource(PovOFF, false, false, panelPos);
        PovSourceOn.volume = PovVolume;
        PovSourceOff.volume = PovVolume;

// Остальное
        ruchsteklsource.volume = 0.25f;
        // Gear shift audio sound
        shiftTriggerSource = CreateAudioSource(shiftTrigger, false, false, zmostpos);
        // The source exists, but the code shown does not play it; FixedUpdate only refreshes its
        // volume in the editor.
        shiftTriggerSource.volume = shiftTriggerVolume;
// Wind sound
        windSource = CreateAudioSource(wind, true, true, Vector3.zero);

// Надо, чтобы шум двигателя при газу выкл пропал при старте.
        engineThrottleSourceOn2.volume = 0;


// Wheel rolling audio sources
        Array.Resize(ref rollingNoiseSource, axles.allWheels.Length);
        i = 0;
        foreach (Wheel w in axles.allWheels)
        {
            // The rolling loops are created stopped. FixedUpdate starts each one when its wheel is
            // on grass, sand or offroad.
            rollingNoiseSource[i] = CreateAudioSource(rollingNoiseGrass, true, false, w.transform.localPosition);
            i++;
        }

    }

//Создание аудио источников
    private AudioSource CreateAudioSource(AudioClip clip, bool loop, bool playImmediately, Vector3 position)
    {
        // Creates a child GameObject at the given local position with identity rotation and
        // attaches an AudioSource to it. playOnAwake is off, so sound starts only when Play or
        // PlayOneShot is called. Looping sources begin at zero volume for the frame code to raise,
        // while non-looping sources keep the default volume of 1. playImmediately starts the clip
        // at once; for loops, that means the clip plays silently until some code raises its
        // volume.
        GameObject audioObj = new GameObject("audio");
        audioObj.transform.parent = transform;
        audioObj.transform.localPosition = position;
        audioObj.transform.localRotation = Quaternion.identity;
        audioObj.AddComponent(typeof(AudioSource));

        audioObj.GetComponent<AudioSource>().clip = clip;
        audioObj.GetComponent<AudioSource>().playOnAwake = false;
        // Zero volume here means a loop created with playImmediately runs without being heard
        // until Update or FixedUpdate assigns a volume.
        if (loop)
        {
            audioObj.GetComponent<AudioSource>().volume = 0;
            audioObj.GetComponent<AudioSource>().loop = true;
        }
        else
        {
            audioObj.GetComponent<AudioSource>().loop = false;
        }
        if (playImmediately)
        {
            audioObj.GetComponent<AudioSource>().Play();
        }
        return audioObj.GetComponent<AudioSource>();
    }

    /// <summary>
    /// Runs once per frame and handles each sound group in turn: brake release one-shots, gearbox
    /// loops and shift clips, turbo, switch clicks, signal, washer, rool, retarder, gear button,
    /// Fortochka, the dvr groups, suspension, handbrake, brakes, Pov and ABS, brake noise and the
    /// starter. Most groups follow the same pattern: an input field, a latch field, and a sound on
    /// the edge where they differ.
    /// </summary>
    private void Update()
    {
        // Every delayed dvr clip below compares its deadline with this value, so it must be
        // refreshed before those blocks run.
        t1 = Time.time;
//Тормозуха и ручник в начале
        if (sbros1 && !sbros11)
        {
            // Pitch and volume are reset to 1 here because the torn6 block further down rewrites
            // both on the same source.
            TormSourceOtp1.pitch = 1.0f;
            TormSourceOtp1.volume = 1f;
            TormSourceOtp1.PlayOneShot(TormozOtp);
            sbros11 = true;
        }

        // Clearing the latch only when the input drops means the release sound plays once per
        // rising edge, however long sbros1 stays true.
        if (!sbros1)
        {
            sbros11 = false;
        }

        if (sbros2 && !sbros21)
        {
            TormSourceOtp2.pitch = 1.0f;
            TormSourceOtp2.volume = 1f;
            TormSourceOtp2.PlayOneShot(TormozOtp);
            sbros21 = true;
        }

        if (!sbros2)
        {
            sbros21 = false;
        }
//Управляем громкостью КПП
        if (gear == 0)
        {
            // With cam1 or cam2 enabled, the gearbox loops are scaled by af; otherwise they play
            // unscaled. Example: gear 0 at rpm 1400 gives a volume of 0.5 × af and a pitch of 0.5.
            if (cam1.enabled || cam2.enabled)
            {
                Most1Source.volume = 1.0f * drivetrain.rpm / 2800f * af;
            }
            else
            {
                Most1Source.volume = 1.0f * drivetrain.rpm / 2800f;
            }

            Most1Source.pitch = drivetrain.rpm / 2800f;
            Most2Source.volume = 0f;
            Most3Source.volume = 0f;
            Most4Source.volume = 0f;
        }

        // Gear 1 mutes all four gearbox loops. It is also the gear in which the retarder block
        // treats output speed as zero.
        if (gear == 1)
        {
            Most1Source.volume = 0f;
            Most2Source.volume = 0f;
            Most3Source.volume = 0f;
            Most4Source.volume = 0f;
        }

        // Gear 2 repeats gear 0's handling: Most1 follows rpm in both volume and pitch.
        if (gear == 2)
        {
            if (cam1.enabled || cam2.enabled)
            {
                Most1Source.volume = 1.0f * drivetrain.rpm / 2800f * af;
            }
            else
            {
                Most1Source.volume = 1.0f * drivetrain.rpm / 2800f;
            }

            Most1Source.pitch = drivetrain.rpm / 2800f;
            Most2Source.volume = 0f;
            Most3Source.volume = 0f;
            Most4Source.volume = 0f;
        }

        // From gear 3 up, the loop plays at a fixed volume and only its pitch tracks rpm. For
        // example, rpm 2000 gives Most2 a pitch of 0.8.
        if (gear == 3)
        {
            if (cam1.enabled || cam2.enabled)
            {
                Most2Source.volume = af;
            }
            else
            {
                Most2Source.volume = 1f;
            }

            Most2Source.pitch = drivetrain.rpm / 2500f;
            Most1Source.volume = 0f;
            Most3Source.volume = 0f;
            Most4Source.volume = 0f;
        }

        if (gear == 4)
        {
            if (cam1.enabled || cam2.enabled)
            {
                Most3Source.volume = af;
            }
            else
            {
                Most3Source.volume = 1f;
            }

            Most3Source.pitch = drivetrain.rpm / 2600f;
            Most1Source.volume = 0f;
            Most2Source.volume = 0f;
            Most4Source.volume = 0f;
        }

        // Gear 5 uses Most4, pitched by rpm/2500 like gear 3.
        if (gear == 5)
        {
            if (cam1.enabled || cam2.enabled)
            {
                Most4Source.volume = af;
            }
            else
            {
                Most4Source.volume = 1f;
            }

            Most4Source.pitch = drivetrain.rpm / 2500f;
            Most1Source.volume = 0f;
            Most2Source.volume = 0f;
            Most3Source.volume = 0f;
        }

        // drivetrain.shiftTriggered is cleared by FixedUpdate on the next physics step, so this
        // block sees a shift only in frames rendered before that step.
        if (drivetrain.shiftTriggered)
        {
            if (cam1.enabled || cam2.enabled)
            {
                Most12Source.volume = af;
            }
            else
            {
                Most12Source.volume = 1f;
            }

            if (cam1.enabled || cam2.enabled)
            {
                Most21Source.volume = af;
            }
            else
            {
                Most21Source.volume = 1f;
            }

            if (cam1.enabled || cam2.enabled)
            {
                Most23Source.volume = af;
            }
            else
            {
                Most23Source.volume = 1f;
            }

            if (cam1.enabled || cam2.enabled)
            {
                Most32Source.volume = af;
            }
            else
            {
                Most32Source.volume = 1f;
            }

            if (cam1.enabled || cam2.enabled)
            {
                Most34Source.volume = af;
            }
            else
            {
                Most34Source.volume = 1f;
            }

            if (cam1.enabled || cam2.enabled)
            {
                Most43Source.volume = af;
            }
            else
            {
                Most43Source.volume = 1f;
            }

            // All six transition sources are set to the same volume and half pitch, even though
            // only the one matching perekl plays.
            Most12Source.pitch = 0.5f;
            Most21Source.pitch = 0.5f;
            Most23Source.pitch = 0.5f;
            Most32Source.pitch = 0.5f;
            Most34Source.pitch = 0.5f;
            Most43Source.pitch = 0.5f;


            // Only the clip whose code equals perekl exactly plays. prk blocks any further play
            // for the same shift, even if several Updates see the flag.
            if (perekl == 12f && !prk)
            {
                Most12Source.PlayOneShot(most12);
                prk = true;
            }
            if (perekl == 21f && !prk)
            {
                Most21Source.PlayOneShot(most21);
                prk = true;
            }
            if (perekl == 23f && !prk)
            {
                Most23Source.PlayOneShot(most23);
                prk = true;
            }
            if (perekl == 32f && !prk)
            {
                Most32Source.PlayOneShot(most32);
                prk = true;
            }
            if (perekl == 34f && !prk)
            {
                Most34Source.PlayOneShot(most34);
                prk = true;
            }
            if (perekl == 43f && !prk)
            {
                Most43Source.PlayOneShot(most43);
                prk = true;
            }
        }
        else
        {
            // Clearing prk as soon as the flag drops re-arms the transition clips for the next
            // shift.
            prk = false;
        }

// Управляем громкостью для массы кузова
        if (knp49 && !knp49f)
        {
            // massa plays once per rising edge of knp49; the latch knp49f prevents a repeat while
            // it stays true.
            MassaSource.PlayOneShot(massa);

            knp49f = true;
        }
        // The massa latch is cleared without a sound, so releasing knp49 is silent.
        if (!knp49)
        {

            knp49f = false;
        }
// Управляем громкостью для турбины

        if (drivetrain.rpm < 1500)
        {
            // Example: rpm 1000 gives turbo 0.667, which falls in the middle band below. rpm 0
            // gives turbo 0 and silences all three loops.
            turbo = drivetrain.rpm / 1500;
        }
        else
        {
            turbo = 1;
        }

        // Below 0.56, only Source56 sounds, ramping with turbo. rpm 420 gives turbo 0.28, so both
        // volume and pitch are 0.5.
        if (turbo < 0.56f)
        {
            if (cam1.enabled || cam2.enabled)
            {
                TurboSource56.volume = (turbo / 0.56f) * af;
            }
            else
            {
                TurboSource56.volume = (turbo / 0.56f);
            }

            TurboSource56.pitch = turbo / 0.56f;
            TurboSource84.volume = 0f;
            TurboSource100.volume = 0f;
        }

        // Linear crossfade over 0.28 of turbo range. At turbo 0.667, Source56 is (0.84 -
        // 0.667)/0.28 = 0.62 at pitch 1.19, and Source84 is 0.38 at pitch 0.79.
        if (turbo >= 0.56f && turbo < 0.84f)
        {
            if (cam1.enabled || cam2.enabled)
            {
                TurboSource56.volume = ((0.84f - turbo) / (0.28f)) * af;
            }
            else
            {
                TurboSource56.volume = ((0.84f - turbo) / (0.28f));
            }

            TurboSource56.pitch = turbo / 0.56f;

            if (cam1.enabled || cam2.enabled)
            {
                TurboSource84.volume = ((turbo - 0.56f) / (0.28f)) * af;
            }
            else
            {
                TurboSource84.volume = ((turbo - 0.56f) / (0.28f));
            }

            TurboSource84.pitch = turbo / 0.84f;
            TurboSource100.volume = 0f;
        }

        // Reached from rpm 1260 up. From rpm 1500, turbo is 1, which leaves only Source100, at
        // full volume and pitch 1.
        if (turbo >= 0.84f)
        {
            TurboSource56.volume = 0f;

            if (cam1.enabled || cam2.enabled)
            {
                TurboSource84.volume = ((1f - turbo) / (0.16f)) * af;
            }
            else
            {
                TurboSource84.volume = ((1f - turbo) / (0.16f));
            }

            TurboSource84.pitch = turbo / 0.84f;

            if (cam1.enabled || cam2.enabled)
            {
                TurboSource100.volume = ((turbo - 0.84f) / (0.16f)) * af;
            }
            else
            {
                TurboSource100.volume = ((turbo - 0.84f) / (0.16f));
            }

            TurboSource100.pitch = turbo;
        }

        // Управляем громкостью кнопок
        if (knp1 && !knp1f)
        {
            // knp1 through knp28 all use this same press/release pattern with their own latch.
            // Each click plays on the shared KnopNag or KnopOtp source.
            KnopNagSource.PlayOneShot(knopnag);

            knp1f = true;
        }

        // The release click is nested under the latch check so that it plays only once after a
        // press, not on every frame the button is up.
        if (!knp1)
        {
            if (knp1f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp1f = false;
            }

        }

        if (knp2 && !knp2f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp2f = true;
        }

        if (!knp2)
        {
            if (knp2f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp2f = false;
            }

        }

        if (knp3 && !knp3f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp3f = true;
        }

        if (!knp3)
        {
            if (knp3f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp3f = false;
            }

        }

        if (knp4 && !knp4f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp4f = true;
        }

        if (!knp4)
        {
            if (knp4f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp4f = false;
            }

        }

        if (knp16 && !knp16f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp16f = true;
        }

        if (!knp16)
        {
            if (knp16f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp16f = false;
            }

        }

        if (knp23 && !knp23f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp23f = true;
        }

        if (!knp23)
        {
            if (knp23f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp23f = false;
            }

        }

        if (knp24 && !knp24f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp24f = true;
        }

        if (!knp24)
        {
            if (knp24f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp24f = false;
            }

        }

        if (knp25 && !knp25f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp25f = true;
        }

        if (!knp25)
        {
            if (knp25f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp25f = false;
            }

        }

        if (knp26 && !knp26f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp26f = true;
        }

        if (!knp26)
        {
            if (knp26f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp26f = false;
            }

        }

        if (knp27 && !knp27f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp27f = true;
        }

        if (!knp27)
        {
            if (knp27f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp27f = false;
            }

        }

        if (knp28 && !knp28f)
        {
            KnopNagSource.PlayOneShot(knopnag);

            knp28f = true;
        }

        if (!knp28)
        {
            if (knp28f)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp28f = false;
            }

        }

        // The first dvr1 latch clicks knopnag on dvr1's rising edge and knopotp on its falling
        // edge.
        if (dvr1 && !knp11f1)
        {
            KnopNagSource.PlayOneShot(knopnag);
            knp11f1 = true;
        }

        if (!dvr1)
        {
            if (knp11f1)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp11f1 = false;
            }

        }

        // The second latch works the opposite way round, so each change of dvr1 plays both clicks.
        // It starts false, so with dvr1 off, knopnag plays on the first Update.
        if (!dvr1)
        {
            if (!knp11f2)
            {
                KnopNagSource.PlayOneShot(knopnag);
                knp11f2 = true;
            }

        }

        // Clearing knp11f2 on the rising edge re-arms the knopnag click for the next time dvr1
        // turns off.
        if (dvr1 && knp11f2)
        {
            KnopOtpSource.PlayOneShot(knopotp);
            knp11f2 = false;
        }

        if (dvr2 && !knp12f1)
        {
            KnopNagSource.PlayOneShot(knopnag);
            knp12f1 = true;
        }

        if (!dvr2)
        {
            if (knp12f1)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp12f1 = false;
            }

        }

        if (!dvr2)
        {
            if (!knp12f2)
            {
                KnopNagSource.PlayOneShot(knopnag);
                knp12f2 = true;
            }

        }

        if (dvr2 && knp12f2)
        {
            KnopOtpSource.PlayOneShot(knopotp);
            knp12f2 = false;
        }

        if (dvr3 && !knp13f1)
        {
            KnopNagSource.PlayOneShot(knopnag);
            knp13f1 = true;
        }

        // dvr3 has only the first latch here, so each of its edges plays a single click.
        if (!dvr3)
        {
            if (knp13f1)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp13f1 = false;
            }

        }

        if (dvr4 && !knp14f1)
        {
            KnopNagSource.PlayOneShot(knopnag);
            knp14f1 = true;
        }

        if (!dvr4)
        {
            if (knp14f1)
            {
                KnopOtpSource.PlayOneShot(knopotp);
                knp14f1 = false;
            }

        }

        if (!dvr4)
        {
            if (!knp14f2)
            {
                KnopNagSource.PlayOneShot(knopnag);
                knp14f2 = true;
            }

        }

        if (dvr4 && knp14f2)
        {
            KnopOtpSource.PlayOneShot(knopotp);
            knp14f2 = false;
        }

//Sound сигнала

        if (knp29 && !knp29f)
        {
            // signalnag is the one-shot opening of the signal; the looping SignalDlt source
            // carries it while knp29 stays held.
            SignalNagSource.PlayOneShot(signalnag);
            knp29f = true;
        }

        // This runs in the same frame as the edge above, so the loop becomes audible right away.
        if (knp29 && knp29f)
        {
            SignalDltSource.volume = 1f;
        }

        // Release mutes the loop and re-arms the opening one-shot for the next press.
        if (!knp29)
        {
            if (knp29f)
            {
                SignalDltSource.volume =  0f;
                knp29f = false;
            }

        }

//stеклоочистители
        
        SteklOchist1Source.volume = 1.0f;
        // Both volumes are restored every frame, so any other change to them lasts at most one
        // frame.
        SteklOchist2Source.volume = 1.0f;

        // knp7 latches the press whether or not the sound plays only when knp49 is true at the
        // moment of the edge.
        if (knp6 && !knp7 && knp49)
        {
            SteklOchist1Source.PlayOneShot(steklochist);
            knp7 = true;
        }

        // Releasing knp6 clears the latch without a sound.
        if (!knp6)
        {
            knp7 = false;
        }

//Ролет

        if (knp == 20)
        {
            // In mode 20, the moving loop sounds only while sr2 exceeds 0.5. Clearing roolf1 arms
            // the end click for when the mode ends.
            if (sr2 > 0.5f)
            {
                RoolVitSource.volume = 1f;
                roolf1 = false;
            }
            else
            {
                RoolVitSource.volume = 0;
            }

            // Below local y 4.47 the loop is muted whatever sr2 is. Because this check comes
            // second, it overrides the volume set above.
            if (rool.transform.localPosition.y < 4.47)
            {
                RoolVitSource.volume = 0f;
            }
            // Pitch follows sr2 even while the loop is muted, so the loop resumes at the current
            // speed.
            RoolVitSource.pitch = sr2/10f;
        }
        else
        {
            // Leaving mode 20 mutes the loop and plays roolend once, if a qualifying sr2 armed it
            // since the last time.
            RoolVitSource.volume = 0f;
            if (!roolf1)
            {
                RoolEndSource.PlayOneShot(roolend);
                roolf1 = true;
            }
        }

        // The roolf3 latch is set even when the height check skips roolzak, so a press above 5.07
        // stays silent until roolf2 is released and pressed again.
        if (roolf2 && !roolf3)
        {
            if (rool.transform.localPosition.y < 5.07f)
            {
                RoolZakSource.PlayOneShot(roolzak);
            }
            roolf3 = true;
        }
        if (!roolf2)
        {
            roolf3 = false;
        }

//Ретардер

        if (gear != 1)
        {
            // Example: rpm 1500 in gear 2 gives 1200 / (2.66 × 5.14) ≈ 87.8. In gear 0 the
            // negative ratio makes the result negative, so it falls into the lowest bands below.
            retarderfl = (drivetrain.rpm - 300) / (gearRatios[gear] * mostratio);
        }
        else
        {
            retarderfl = 0;
        }
	

        // On the engage edge, the clip is chosen from the current retarderfl, and retarderf1 then
        // blocks further engage sounds until release.
        if (retarderf && !retarderf1)
        {
            // Below 80, the engage clip scales with speed: retarderfl 40 gives volume 0.5 × af and
            // pitch 0.5.
            if (retarderfl < 80)
            {
                retarderSourceOnStr.PlayOneShot(retarderonstr);

                retarderSourceOn80.volume = (retarderfl / 80f) * af;
                retarderSourceOn80.pitch = retarderfl / 80f;
                retarderSourceOn80.PlayOneShot(retarderon80);
            }
            if (retarderfl >= 80 && retarderfl < 85)
            {
                retarderSourceOnStr.PlayOneShot(retarderonstr);

                retarderSourceOn85.volume = (retarderfl / 85f) * af;
                retarderSourceOn85.pitch = retarderfl / 85f;
                retarderSourceOn85.PlayOneShot(retarderon85);
                retarderSourceOn216.volume = 0f;
            }
            if (retarderfl >= 85)
            {
                retarderSourceOnStr.PlayOneShot(retarderonstr);

                // An engage in the 80..85 band mutes this source, so its volume is restored here.
                retarderSourceOn216.volume = 1f;
                retarderSourceOn216.pitch = retarderfl / 216f;
                retarderSourceOn216.PlayOneShot(retarderon216);
            }
            retarderf1 = true;
        }

        // While the retarder is held on, the four loops crossfade by retarderfl. In each band, the
        // two neighbouring loops' weights add up to af.
        if (retarderf && retarderf1)
        {
            if (retarderfl < 47)
            {
                retarderSource47.volume = (retarderfl / 47f) * af;
                retarderSource47.pitch = retarderfl / 47f;
                retarderSource104.volume = 0f;
                retarderSource160.volume = 0f;
                retarderSource209.volume = 0f;
            }

            // Example: retarderfl 75.5 gives Source47 (104 - 75.5)/57 = 0.5 × af at pitch 1.61,
            // and Source104 0.5 × af at pitch 0.73.
            if (retarderfl >= 47 && retarderfl < 104)
            {
                retarderSource47.volume = ((104f - retarderfl) / 57f) * af;
                retarderSource47.pitch = retarderfl / 47f;
                retarderSource104.volume = ((retarderfl - 47f) / 57f) * af;
                retarderSource104.pitch = retarderfl / 104f;
                retarderSource160.volume = 0f;
                retarderSource209.volume = 0f;
            }

            if (retarderfl >= 104 && retarderfl < 160)
            {
                retarderSource47.volume = 0f;
                retarderSource104.volume = ((160f - retarderfl) / 56f) * af;
                retarderSource104.pitch = retarderfl / 104f;
                retarderSource160.volume = ((retarderfl - 104f) / 56f) * af;
                retarderSource160.pitch = retarderfl / 160f;
                retarderSource209.volume = 0f;
            }

            if (retarderfl >= 160 && retarderfl < 209)
            {
                retarderSource47.volume = 0f;
                retarderSource104.volume = 0f;
                retarderSource160.volume = ((209f - retarderfl) / 49f) * af;
                retarderSource160.pitch = retarderfl / 160f;
                retarderSource209.volume = ((retarderfl - 160f) / 49f) * af;
                retarderSource209.pitch = retarderfl / 209f;
            }

            // Above 209, only the top loop sounds, at full af, with pitch rising past 1.
            if (retarderfl >= 209)
            {
                retarderSource47.volume = 0f;
                retarderSource104.volume = 0f;
                retarderSource160.volume = 0f;
                retarderSource209.volume = 1f * af;
                retarderSource209.pitch = retarderfl / 209f;
            }
        }

        // Release mutes all four loops and plays retarderoff once. retarderf1 is then cleared so
        // that the next engage is detected.
        if (!retarderf)
        {
            if (retarderf1)
            {
                retarderSource47.volume = 0f;
                retarderSource104.volume = 0f;
                retarderSource160.volume = 0f;
                retarderSource209.volume = 0f;
                retarderSourceOff.PlayOneShot(retarderoff);
                retarderf1 = false;
            }
        }

// Управляем громкостью для кнопки КПП

        if (ga1 != ga)
        {
            // The volume is set before every play; the source keeps the default volume of 1
            // otherwise.
            KnopKPPSource.volume = 0.5f;

            KnopKPPSource.PlayOneShot(KnopKPP);
            ga1 = ga;
        }

// Управляем громкостью для форточек

        if (knp == 19)
        {
            // In mode 19, the moving loop sounds only while Fortochka's local z is strictly
            // between 1.11 and 1.45, and both end clicks are armed while it is there.
            if (Fortochka.transform.localPosition.z < 1.45)
            {
                if (Fortochka.transform.localPosition.z > 1.11)
                {
                    FortDvigsource.volume = 1f;

                    // Pitch is |sw2|/20, so sw2 of 20 or -20 gives pitch 1. sw2 of zero mutes the
                    // loop and leaves the pitch unchanged.
                    if (sw2 > 0)
                    {
                        FortDvigsource.pitch = sw2 / 20f;
                    }

                    if (sw2 < 0)
                    {
                        FortDvigsource.pitch = -sw2 / 20f;
                    }

                    if (sw2 == 0)
                    {
                        FortDvigsource.volume = 0f;
                    }

                    fortf1 = true;
                    fortf2 = true;
                }
            }

            // Reaching 1.45 or beyond plays the closing click once per pass through the middle
            // range.
            if (Fortochka.transform.localPosition.z >= 1.45 && fortf1)
            {
                FortZakrsource.PlayOneShot(Fortochkazak);
                fortf1 = false;
            }

            // Reaching 1.11 or below plays the opening click once per pass through the middle
            // range.
            if (Fortochka.transform.localPosition.z <= 1.11 && fortf2)
            {
                FortOtkrsource.PlayOneShot(Fortochkaotk);
                fortf2 = false;
            }

        }
        else
        {
            // Outside mode 19 the moving loop is muted, but the end-click flags keep their state.
            FortDvigsource.volume = 0f;
        }

//Дворники звук


        if (dvr1)
        {
            // dvr1's rising edge plays dvr1A2 once; dvr1f records this until dvr1 goes false.
            if (!dvr1f)
            {
                DVR1A2source.PlayOneShot(dvr1A2);
                dvr1f = true;
            }
        }

        // After a switch-off, dvr1A1 fires once when Time.time passes t2, the off time plus i1.
        // Because t2 starts at 0 and dvr1f1 starts false, it also fires once on the first Update
        // with Time.time above 0.
        if (t2 < t1 && !dvr1f1)
        {
            DVR1A1source.PlayOneShot(dvr1A1);
            dvr1f1 = true;
        }

        // The falling edge plays dvr1A, sets the deadline for the delayed clip, and re-arms both
        // latches.
        if (!dvr1)
        {
            if (dvr1f)
            {
                DVR1Asource.PlayOneShot(dvr1A);
                t2 = t1 + i1;
                dvr1f1 = false;
                dvr1f = false;
            }
        }

        if (dvr2)
        {
            if (!dvr2f)
            {
                DVR2A2source.PlayOneShot(dvr2A2);
                dvr2f = true;
            }
        }

        if (t3 < t1 && !dvr2f1)
        {
            DVR2A1source.PlayOneShot(dvr2A1);
            dvr2f1 = true;
        }

        if (!dvr2)
        {
            if (dvr2f)
            {
                DVR2Asource.PlayOneShot(dvr2A);
                t3 = t1 + i1;
                dvr2f1 = false;
                dvr2f = false;
            }

        }

        // dvr3 drives two source groups, DVR3 and DVR4, each with its own latches, and they share
        // the deadline t4.
        if (dvr3)
        {
            if (!dvr3f)
            {
                DVR3A2source.PlayOneShot(dvr3A2);
                dvr3f = true;
            }

        }

        if (t4 < t1 && !dvr3f1)
        {
            DVR3A1source.PlayOneShot(dvr1A1);
            dvr3f1 = true;
        }

        if (!dvr3)
        {
            if (dvr3f)
            {
                DVR3Asource.PlayOneShot(dvr3A);
                t4 = t1 + i1;
                dvr3f1 = false;
                dvr3f = false;
            }
        }

        // This second dvr3 group repeats the pattern on the DVR4 sources. Its off edge writes t4
        // again with the same value in the same frame.
        if (dvr3)
        {
            if (!dvr4Mf)
            {
                DVR4A2source.PlayOneShot(dvr3A2);
                dvr4Mf = true;
            }
        }

        // Because t4 is shared, the delayed clips of both dvr3 groups become due at the same
        // moment.
        if (t4 < t1 && !dvr4Mf1)
        {
            DVR4A1source.PlayOneShot(dvr2A1);
            dvr4Mf1 = true;
        }

        if (!dvr3)
        {
            if (dvr4Mf)
            {
                DVR4Asource.PlayOneShot(dvr3A);
                t4 = t1 + i1;
                dvr4Mf1 = false;
                dvr4Mf = false;
            }
        }

        // dvr4 drives the DVR5 and DVR6 groups the same way, and they share the deadline t5.
        if (dvr4)
        {
            if (!dvr4f)
            {
                DVR5A2source.PlayOneShot(dvr3A2);
                dvr4f = true;
            }
        }

        if (t5 < t1 && !dvr4f1)
        {
            DVR5A1source.PlayOneShot(dvr1A1);
            dvr4f1 = true;
        }

        if (!dvr4)
        {
            if (dvr4f)
            {
                DVR5Asource.PlayOneShot(dvr3A);
                t5 = t1 + i1;
                dvr4f1 = false;
                dvr4f = false;
            }
        }

        // This second dvr4 group repeats the pattern on the DVR6 sources with the dvr6Mf latches.
        if (dvr4)
        {
            if (!dvr6Mf)
            {
                DVR6A2source.PlayOneShot(dvr3A2);
                dvr6Mf = true;
            }
        }

        if (t5 < t1 && !dvr6Mf1)
        {
            DVR6A1source.PlayOneShot(dvr2A1);
            dvr6Mf1 = true;
        }

        if (!dvr4)
        {
            if (dvr6Mf)
            {
                DVR6Asource.PlayOneShot(dvr3A);
                t5 = t1 + i1;
                dvr6Mf1 = false;
                dvr6Mf = false;
            }
        }


//Подвеска
        if (sp != sp2)
        {
            // sp2 then takes the new value, so the click plays once per change and not on every
            // frame.
            ruchsteklsource.PlayOneShot(ruchsteckl);
            sp2 = sp;
        }
        // This is a peak hold: the held value jumps to any higher input. For this corner any
        // non-negative input qualifies; for the other three, the input must exceed 0.0001.
        if (ppkoldavl >= 0f && ppkoldavl1 < ppkoldavl)
        {
            ppkoldavl1 = ppkoldavl;
        }
        // The cap of 0.05 limits this loop's volume to 0.2. The other three corners cap at 0.01,
        // which gives them at most 0.04.
        if (ppkoldavl1 > 0.05f)
        {
            ppkoldavl1 = 0.05f;
        }
        ppkolzvuk1.volume = ppkoldavl1 * 4f;
        // The held value decays by 0.01 per Update. Without new input, a held 0.05 plays at 0.2,
        // 0.16, 0.12, 0.08 and 0.04 before going silent.
        if (ppkoldavl1 > 0f)
        {
            ppkoldavl1 = ppkoldavl1 - 0.01f;
        }
        else
        {
            ppkoldavl1 = 0f;
        }

        // At the 0.01 cap, a single decay step brings the held value to zero, so these three
        // corners sound for about one frame per peak.
        if (plkoldavl > 0.0001f && plkoldavl1 < plkoldavl)
        {
            plkoldavl1 = plkoldavl;
        }
        if (plkoldavl1 > 0.01f)
        {
            plkoldavl1 = 0.01f;
        }
        plkolzvuk1.volume = plkoldavl1 * 4f;
        if (plkoldavl1 > 0f)
        {
            plkoldavl1 = plkoldavl1 - 0.01f;
        }
        else
        {
            plkoldavl1 = 0f;
        }

        if (zpkoldavl > 0.0001f && zpkoldavl1 < zpkoldavl)
        {
            zpkoldavl1 = zpkoldavl;
        }
        if (zpkoldavl1 > 0.01f)
        {
            zpkoldavl1 = 0.01f;
        }
        zpkolzvuk1.volume = zpkoldavl1 * 4f;
        if (zpkoldavl1 > 0f)
        {
            zpkoldavl1 = zpkoldavl1 - 0.01f;
        }
        else
        {
            zpkoldavl1 = 0f;
        }

        if (zlkoldavl > 0.0001f && zlkoldavl1 < zlkoldavl)
        {
            zlkoldavl1 = zlkoldavl;
        }
        if (zlkoldavl1 > 0.01f)
        {
            zlkoldavl1 = 0.01f;
        }
        zlkolzvuk1.volume = zlkoldavl1 * 4f;
        if (zlkoldavl1 > 0f)
        {
            zlkoldavl1 = zlkoldavl1 - 0.01f;
        }
        else
        {
            zlkoldavl1 = 0f;
        }

//Ручной тормоз

        if (!ruchf1)
        {
            // Because ruchf1 starts false and ruch starts at 0, RuchnikOtp plays on the first
            // Update unless ruch has already been set to 0.5 or more.
            if (ruch < 0.5)
            {
                RuchSourceOtp2.volume = 1f;
                RuchSourceOtp2.PlayOneShot(RuchnikOtp);
                ruchf1 = true;
            }
        }

        // Each play flips ruchf1, so the two clips alternate, and crossing 0.5 in either direction
        // sounds only once.
        if (ruchf1)
        {
            if (ruch >= 0.5)
            {
                RuchSourceNag2.volume = 1f;
                RuchSourceNag2.PlayOneShot(RuchnikNag);
                ruchf1 = false;
            }
        }

//Тормоза
        if (torn5 == 0 && torn6 != 0)
        {
            // Volume scales with torn6 and pressure. For example, torn6 0.5 with davl1 8 gives
            // 0.5.
            TormSourceOtp1.volume = torn6 * (davl1 / 8f);
            TormSourceOtp2.volume = torn6 * (davl2 / 8f);
            // Pitch is 1/(torn6 × 10), so torn6 0.2 gives pitch 0.5 and torn6 0.05 gives pitch 2.
            TormSourceOtp1.pitch = (1 / (torn6 * 10f));
            TormSourceOtp2.pitch = (1 / (torn6 * 10f));

            // tornf1 marks that a release sound has played. It makes the next application play
            // TormozNag, and it keeps the release from repeating while torn6 stays nonzero.
            if (!tornf1)
            {
                TormSourceOtp1.PlayOneShot(TormozOtp);
                tornf1 = true;
            }

        }

        // While torn5 is nonzero, both apply sources follow pressure, and their pitch drops in
        // steps as torn5 rises.
        if (torn5 != 0)
        {
            TormSourceNag1.volume = davl1 / 8f;
            TormSourceNag2.volume = davl2 / 8f;
            TormSourceNag1.pitch = 0.5f;
            TormSourceNag2.pitch = 0.5f;

            // TormozNag plays only after a release has set tornf1, so the first application after
            // start plays no apply sound.
            if (tornf1)
            {
                TormSourceNag1.PlayOneShot(TormozNag);

                tornf1 = false;
            }

            // From 0.5, each 0.1 step of torn5 halves the pitch, down to 0.5/256 = 0.001953125
            // from 0.8 up. For example, torn5 0.35 gives 0.0625.
            if (torn5 < 0.1)
            {
                TormSourceNag1.pitch = 0.5f;
                TormSourceNag2.pitch = 0.5f;
            }

            if (torn5 >= 0.1 && torn5 < 0.2)
            {
                TormSourceNag1.pitch = 0.25f;
                TormSourceNag2.pitch = 0.25f;
            }

            if (torn5 >= 0.2 && torn5 < 0.3)
            {
                TormSourceNag1.pitch = 0.125f;
                TormSourceNag2.pitch = 0.125f;
            }

            if (torn5 >= 0.3 && torn5 < 0.4)
            {
                TormSourceNag1.pitch = 0.0625f;
                TormSourceNag2.pitch = 0.0625f;
            }

            if (torn5 >= 0.4 && torn5 < 0.5)
            {
                TormSourceNag1.pitch = 0.03125f;
                TormSourceNag2.pitch = 0.03125f;
            }

            if (torn5 >= 0.5 && torn5 < 0.6)
            {
                TormSourceNag1.pitch = 0.015625f;
                TormSourceNag2.pitch = 0.015625f;
            }

            if (torn5 >= 0.6 && torn5 < 0.7)
            {
                TormSourceNag1.pitch = 0.0078125f;
                TormSourceNag2.pitch = 0.0078125f;
            }

            if (torn5 >= 0.7 && torn5 < 0.8)
            {
                TormSourceNag1.pitch = 0.00390625f;
                TormSourceNag2.pitch = 0.00390625f;
            }

            if (torn5 >= 0.8)
            {
                TormSourceNag1.pitch = 0.001953125f;
                TormSourceNag2.pitch = 0.001953125f;
            }
        }

        // The Pov, ABS and brake-noise groups need carController, so they are skipped when it is
        // null.
        if (carController != null)
        {
//Pov
            if (Povf1 && knp49)
            {
                // Povf2 follows Povf0 one edge at a time, so each change plays its clip once, and
                // nothing plays while Povf1 or knp49 is false.
                if (Povf0 && !Povf2)
                {
                    PovSourceOn.PlayOneShot(PovON);
                    Povf2 = true;
                }
                if (!Povf0 && Povf2)
                {
                    PovSourceOff.PlayOneShot(PovOFF);
                    Povf2 = false;
                }
            }

//ABS
            if (carController.ABSTriggered)
            {
                // Instead of a latch, the ABS clips use the two counters below.
                ABSf0 = true;
            }
            else
            {
                ABSf0 = false;
            }
            // Each frame without ABS resets the on-counter and advances the off-counter, and the
            // reverse when ABS is active. Only the counter that just reached 1 plays a clip.
            if (!ABSf0)
            {

                ABSf1 = 0;
                ABSf2++;
            }
            if (ABSf0)
            {
                ABSf1++;
                ABSf2 = 0;
            }

            if (ABSf1 == 1)
            {
                ABSTriggerSourceOn.PlayOneShot(ABSTriggerON);
            }
            // ABSf2 starts at 0, so if ABS is not triggered on the first Update, the off clip
            // plays once then.
            if (ABSf2 == 1)
            {
                ABSTriggerSourceOff.PlayOneShot(ABSTriggerOFF);
            }

// Control brake noise sound
            if (carController.brake < 0.5f)
            {
                // Below a brake value of 0.5, only the first loop sounds. For example, brake 0.3
                // with an average wheel velocity of 20 gives clamp01(0.6) × brakeNoiseVolume 0.2 =
                // 0.12.
                brakeNoiseSource.volume = Mathf.Clamp01(carController.brake * Mathf.Abs(AverageWheelVelo()) * 0.1f) *
                                          brakeNoiseVolume;

                brakeNoiseSource0.volume = 0f;
                brakeNoiseSource1.volume = 0f;
            }
            
            if (carController.brake >= 0.5f && carController.brake < 0.7f)
            {
                // Between 0.5 and 0.6, the first loop fades using 0.6 - brake. For example, brake
                // 0.55 at velocity 20 gives 0.1 × 0.2 = 0.02, reaching zero at 0.6.
                if (carController.brake < 0.6f)
                {
                    brakeNoiseSource.volume = Mathf.Clamp01((0.6f - carController.brake) * Mathf.Abs(AverageWheelVelo()) * 0.1f) * brakeNoiseVolume;
                }
                else
                {
                    brakeNoiseSource.volume = 0;
                }
                
                brakeNoiseSource0.volume = Mathf.Clamp01(carController.brake * Mathf.Abs(AverageWheelVelo()) * 0.1f) * brakeNoiseVolume;

                // Everywhere in this 0.5 to 0.7 band brake exceeds 0.4, so this source takes the
                // same volume as brakeNoiseSource0.
                if (carController.brake > 0.4f)
                {
                    brakeNoiseSource1.volume = Mathf.Clamp01(carController.brake * Mathf.Abs(AverageWheelVelo()) * 0.1f) * brakeNoiseVolume;
                }
                else
                {
                    brakeNoiseSource1.volume = 0f;
                }
                       
            }

            // From 0.7 up, only brakeNoise1 sounds, still scaled by brake and wheel speed.
            if (carController.brake >= 0.7f)
            {
                brakeNoiseSource.volume = 0;
                brakeNoiseSource0.volume = 0;
                brakeNoiseSource1.volume = Mathf.Clamp01(carController.brake*Mathf.Abs(AverageWheelVelo())*0.1f) * brakeNoiseVolume;
            }
        }

        // Control start engine sound
        if (drivetrain != null)
        {
            // The starter loop runs while drivetrain.startEngine is set and rpm is below minRPM,
            // and stops as soon as either condition fails. The isPlaying check avoids restarting
            // it every frame.
            if (drivetrain.startEngine && drivetrain.rpm < drivetrain.minRPM)
            {
                if (!startEngineSource.isPlaying)
                {
                    startEngineSource.Play();
                }
            }
            else
            {
                startEngineSource.Stop();
            }
        }
    }

    /// <summary>
    /// Returns the mean wheelTireVelo over axles.allWheels. With an empty wheel array, the float
    /// division 0/0 gives NaN.
    /// </summary>
    float AverageWheelVelo()
    {
        float average = 0;
        foreach (Wheel wh in axles.allWheels)
        {
            average += wh.wheelTireVelo;
        }
        return average / axles.allWheels.Length;
    }

    /// <summary>
    /// Runs each physics step. It handles the engine idle and throttle one-shots, the shift flag,
    /// editor volume refresh, the rpm crossfade of the engine loops, the transmission mute and wind
    /// volume, then the per-wheel scrape, skid and rolling loops. Wind volume is |cardynamics.velo|
    /// × windVolume × 0.006 clamped to 1, so a velo of 100 gives 0.6.
    /// </summary>
    private void FixedUpdate()
    {

// Двигатель на холостых
	if (drivetrain.go)
        {
            // go1 latches true the first time drivetrain.go is seen.
            go1 = true;
        }



        // While rpm is between 350 and 650 and drivetrain.io is false, a new engineThrottleOff
        // one-shot starts every physics step at volume oo/3200. For example, oo 1600 gives 0.5,
        // and each new one-shot layers on those still playing.
        if (drivetrain.rpm > 350 && drivetrain.rpm < 650 && !drivetrain.io)
        {
            if (cam1.enabled || cam2.enabled)
            {
                engineThrottleSourceOff.volume = (drivetrain.oo / 3200f) * af;
            }
            else
            {
                engineThrottleSourceOff.volume = (drivetrain.oo / 3200f);
            }

            engineThrottleSourceOff.PlayOneShot(engineThrottleOff);
        }
        // engineThrottleOn1 plays once when po and so are true and gar is 5; po1 then blocks
        // repeats until po goes false.
        if (drivetrain.po && !po1 && drivetrain.so && drivetrain.gar == 5)
        {
            if (cam1.enabled || cam2.enabled)
            {
                engineThrottleSourceOn1.volume = (drivetrain.oo / 800f) * af;
            }
            else
            {
                engineThrottleSourceOn1.volume = (drivetrain.oo / 800f);
            }

            engineThrottleSourceOn1.PlayOneShot(engineThrottleOn1);
            po1 = true;
        }
        // After that one-shot, the looping On2 source follows oo/800 while rpm stays under 350.
        // Start zeroes its volume, so it is silent until this point.
        if (drivetrain.po && po1 && drivetrain.so && drivetrain.gar == 5 && drivetrain.rpm < 350)
        {
            if (cam1.enabled || cam2.enabled)
            {
                engineThrottleSourceOn2.volume = (drivetrain.oo / 800f) * af;
            }
            else
            {
                engineThrottleSourceOn2.volume = (drivetrain.oo / 800f);
            }

        }

        // With io set and rpm between 350 and 700, On2 is muted and an On3 one-shot is started
        // every step at oo/3200.
        if (drivetrain.rpm > 350 && drivetrain.rpm < 700 && drivetrain.io)
        {
            engineThrottleSourceOn2.volume = 0;
            if (cam1.enabled || cam2.enabled)
            {
                engineThrottleSourceOn3.volume = (drivetrain.oo / 3200f) * af;
            }
            else
            {
                engineThrottleSourceOn3.volume = (drivetrain.oo / 3200f);
            }

            engineThrottleSourceOn3.PlayOneShot(engineThrottleOn3);
        }
        // Dropping po re-arms the On1 one-shot and silences the On2 loop.
        if (!drivetrain.po)
        {
            po1 = false;
            engineThrottleSourceOn2.volume = 0;
        }

// Gear shift sound
        if (drivetrain != null)
        {
// If a shift was triggered, reset the trigger and mark its sound as played
            if (drivetrain.shiftTriggered)
            {
                // Clearing the flag here limits Update's view of a shift to frames that run before
                // this step; prk in Update keeps the clip from repeating across those frames.
                // soundPlayed is set true for Drivetrain.
                drivetrain.shiftTriggered = false;
                drivetrain.soundPlayed = true;
            }
        }
// DEMO VOLUME HANDLING
        if (Application.isEditor)
        {
            // In the editor, the Inspector values are reapplied every step, so changing them
            // during play takes effect immediately.
            if (shiftTriggerSource != null)
            {
                shiftTriggerSource.volume = shiftTriggerVolume;
            }
            if (ABSTriggerSourceOn != null)
            {
                ABSTriggerSourceOn.volume = ABSTriggerVolume;
            }
            if (ABSTriggerSourceOff != null)
            {
                ABSTriggerSourceOff.volume = ABSTriggerVolume;
            }
        }
// Rpm sound regulation
        if (drivetrain.rpm == 0)
        {
            // When the engine is stopped, the throttle loops listed here are muted before the
            // camera blocks run; the camera blocks also compute zero for most of them at rpm 0.
            engineThrottleSource817vn.volume = 0;
            engineThrottleSource841vn.volume = 0;
            engineThrottleSource1141vn.volume = 0;
            engineThrottleSource1312zavn.volume = 0;
            engineThrottleSource1942zavn.volume = 0;
            engineThrottleSource2151vn.volume = 0;
            engineThrottleSource2811zavn.volume = 0;
            engineThrottleSource2866vn.volume = 0;
            engineThrottleSource3534vn.volume = 0;
            engineThrottleSource800.volume = 0;
            engineThrottleSource842.volume = 0;
            engineThrottleSource1019.volume = 0;
            engineThrottleSource1366.volume = 0;
            engineThrottleSource1595.volume = 0;
            engineThrottleSource1595za.volume = 0;
            engineThrottleSource2173za.volume = 0;
            engineThrottleSource2313.volume = 0;
            engineThrottleSource2728za.volume = 0;
            engineThrottleSource3032.volume = 0;
            engineThrottleSource3570.volume = 0;
        }
        if(drivetrain)
        {
            float rel;
            rel = (drivetrain.rpm / drivetrain.maxRPM);
// Камеры 1 и 2
            if (cam1.enabled || cam2.enabled)
            {
                // Turn off engine audio
                engineThrottleSource817vn.volume = 0f;
                // Under cam1 or cam2, the vn and zavn loops listed here are silenced, and the
                // bands below set the unsuffixed and za loops. If cam3 or cam4 is also enabled,
                // the next block mutes these again and its own settings win.
                engineThrottleSource841vn.volume = 0f;
                engineThrottleSource1141vn.volume = 0f;
                engineThrottleSource1312zavn.volume = 0f;
                engineThrottleSource1942zavn.volume = 0f;
                engineThrottleSource2151vn.volume = 0f;
                engineThrottleSource2811zavn.volume = 0f;
                engineThrottleSource2866vn.volume = 0f;
                engineThrottleSource3534vn.volume = 0f;
                // Below 800 rpm, the <500 and 500–800 branches compute the same thing. The 800
                // loop ramps in volume and pitch with rpm/800, so rpm 400 with lo 0 gives volume
                // 0.5 × af and pitch 0.5.
                if (drivetrain.rpm < 500f)
                {
                    engineThrottleSource800.volume = (0f + (drivetrain.rpm / 800f)) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource800.pitch = 0f + (drivetrain.rpm / 800f);

                    engineThrottleSource842.volume = 0f;
                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = 0f;
                    engineThrottleSource1595.volume = 0f;


                    // The za family ramps with rpm/1595 until 1595 rpm. For example, rpm 800 gives
                    // 0.5 × lo/19.32 × af.
                    engineThrottleSource1595za.volume = (0f + (drivetrain.rpm / 1595f)) * (lo / 19.32f) * af;
                    engineThrottleSource1595za.pitch = 0f + (drivetrain.rpm / 1595f);

                    engineThrottleSource2173za.volume = 0f;
                    engineThrottleSource2313.volume = 0f;
                    engineThrottleSource2728za.volume = 0f;
                    engineThrottleSource3032.volume = 0f;
                    engineThrottleSource3570.volume = 0f;
                }
// 500 - 800

                if (drivetrain.rpm >= 500f && drivetrain.rpm < 800f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = (0f + (drivetrain.rpm / 800f)) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource800.pitch = 0f + (drivetrain.rpm / 800f);

                    engineThrottleSource842.volume = 0f;
                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = 0f;
                    engineThrottleSource1595.volume = 0f;

                    engineThrottleSource1595za.volume = (0f + (drivetrain.rpm / 1595f)) * (lo / 19.32f) * af;
                    engineThrottleSource1595za.pitch = 0f + (drivetrain.rpm / 1595f);

                    engineThrottleSource2173za.volume = 0f;
                    engineThrottleSource2313.volume = 0f;
                    engineThrottleSource2728za.volume = 0f;
                    engineThrottleSource3032.volume = 0f;
                    engineThrottleSource3570.volume = 0f;
                }

// 800 - 842

                if (drivetrain.rpm >= 800f && drivetrain.rpm < 842f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = (1f - (drivetrain.rpm - 800f) / 42f) * ((19.32f - lo) / 19.32f) * af;
                    // Linear crossfade over 42 rpm. At rpm 821, both loops get a weight of 0.5;
                    // the 800 loop's pitch is 1.026 and the 842 loop's is 0.9501 + 21/842 = 0.975.
                    engineThrottleSource800.pitch = 1f + (drivetrain.rpm - 800f) / 800f;

                    engineThrottleSource842.volume = ((drivetrain.rpm - 800f) / 42f) * ((19.32f - lo) / 19.32f) * af;
                    // The offset 0.9501 equals 800/842, so this loop enters at the same pitch
                    // ratio the previous loop ends with. The later offsets follow the same rule,
                    // for example 0.8263 ≈ 842/1019.
                    engineThrottleSource842.pitch = 0.9501f + (drivetrain.rpm - 800f) / 842f;

                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = 0f;
                    engineThrottleSource1595.volume = 0f;


                    engineThrottleSource1595za.volume = (0f + (drivetrain.rpm / 1595f)) * (lo / 19.32f) * af;
                    engineThrottleSource1595za.pitch = 0f + (drivetrain.rpm / 1595f);

                    engineThrottleSource2173za.volume = 0f;
                    engineThrottleSource2313.volume = 0f;
                    engineThrottleSource2728za.volume = 0f;
                    engineThrottleSource3032.volume = 0f;
                    engineThrottleSource3570.volume = 0f;
                }

// 842 - 1019

                if (drivetrain.rpm >= 842f && drivetrain.rpm < 1019f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = 0f;

                    // Each band crossfades the loop named by its lower bound into the one named by
                    // its upper bound, over the band width: 177 here and 347 in the next band.
                    engineThrottleSource842.volume = (1f - (drivetrain.rpm - 842f) / 177f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource842.pitch = 1f + (drivetrain.rpm - 842f) / 842f;

                    engineThrottleSource1019.volume = ((drivetrain.rpm - 842f) / 177f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource1019.pitch = 0.8263f + (drivetrain.rpm - 842f) / 1019f;

                    engineThrottleSource1366.volume = 0f;
                    engineThrottleSource1595.volume = 0f;

                    engineThrottleSource1595za.volume = (0f + (drivetrain.rpm / 1595f)) * (lo / 19.32f) * af;
                    engineThrottleSource1595za.pitch = 0f + (drivetrain.rpm / 1595f);

                    engineThrottleSource2173za.volume = 0f;
                    engineThrottleSource2313.volume = 0f;
                    engineThrottleSource2728za.volume = 0f;
                    engineThrottleSource3032.volume = 0f;
                    engineThrottleSource3570.volume = 0f;
                }

// 1019 - 1366

                if (drivetrain.rpm >= 1019f && drivetrain.rpm < 1366f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = 0f;
                    engineThrottleSource842.volume = 0f;

                    engineThrottleSource1019.volume = (1f - (drivetrain.rpm - 1019f) / 347f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource1019.pitch = 1f + (drivetrain.rpm - 1019f) / 1019f;


                    engineThrottleSource1366.volume = ((drivetrain.rpm - 1019f) / 347f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource1366.pitch = 0.7459f + (drivetrain.rpm - 1019f) / 1366f;

                    engineThrottleSource1595.volume = 0f;

                    engineThrottleSource1595za.volume = (0f + (drivetrain.rpm / 1595f)) * (lo / 19.32f) * af;
                    engineThrottleSource1595za.pitch = 0f + (drivetrain.rpm / 1595f);

                    engineThrottleSource2173za.volume = 0f;
                    engineThrottleSource2313.volume = 0f;
                    engineThrottleSource2728za.volume = 0f;
                    engineThrottleSource3032.volume = 0f;
                    engineThrottleSource3570.volume = 0f;
                }

// 1366 - 1595

                if (drivetrain.rpm >= 1366f && drivetrain.rpm < 1595f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = 0f;
                    engineThrottleSource842.volume = 0f;
                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = (1f - (drivetrain.rpm - 1366f) / 229f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource1366.pitch = 1f + (drivetrain.rpm - 1366f) / 1366f;

                    engineThrottleSource1595.volume = ((drivetrain.rpm - 1366f) / 229f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource1595.pitch = 0.8564f + (drivetrain.rpm - 1366f) / 1595f;

                    engineThrottleSource1595za.volume = (0f + (drivetrain.rpm / 1595f)) * (lo / 19.32f) * af;
                    engineThrottleSource1595za.pitch = 0f + (drivetrain.rpm / 1595f);

                    engineThrottleSource2173za.volume = 0f;
                    engineThrottleSource2313.volume = 0f;
                    engineThrottleSource2728za.volume = 0f;
                    engineThrottleSource3032.volume = 0f;
                    engineThrottleSource3570.volume = 0f;
                }

// 1595 - 2173

                if (drivetrain.rpm >= 1595f && drivetrain.rpm < 2173f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = 0f;
                    engineThrottleSource842.volume = 0f;
                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = 0f;
                    // The 1595 to 2313 crossfade spans 718 rpm, which covers this band and the
                    // next one. The following band therefore keeps these formulas.
                    engineThrottleSource1595.volume = (1f - (drivetrain.rpm - 1595f) / 718f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource1595.pitch = 1f + (drivetrain.rpm - 1595f) / 1595f;

                    // The za family follows its own breakpoints: 1595za fades into 2173za over 578
                    // rpm. Each band sets the two families independently.
                    engineThrottleSource1595za.volume = (1f - (drivetrain.rpm - 1595f) / 578f) * (lo / 19.32f) * af;
                    engineThrottleSource1595za.pitch = 1f + (drivetrain.rpm - 1595f) / 1595f;

                    engineThrottleSource2173za.volume = ((drivetrain.rpm - 1595f) / 578f) * (lo / 19.32f) * af;
                    engineThrottleSource2173za.pitch = 0.734f + (drivetrain.rpm - 1595f) / 2173f;

                    engineThrottleSource2313.volume = ((drivetrain.rpm - 1595f) / 718f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource2313.pitch = 0.6895f + (drivetrain.rpm - 1595f) / 2313f;

                    engineThrottleSource2728za.volume = 0f;
                    engineThrottleSource3032.volume = 0f;
                    engineThrottleSource3570.volume = 0f;
                }
// 2173 - 2313
                if (drivetrain.rpm >= 2173f && drivetrain.rpm < 2313f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = 0f;
                    engineThrottleSource842.volume = 0f;
                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = 0f;
                    // This continues the 1595/2313 crossfade from the previous band with identical
                    // formulas, while the za family moves on to the 2173za/2728za pair.
                    engineThrottleSource1595.volume = (1f - (drivetrain.rpm - 1595f) / 718f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource1595.pitch = 1f + (drivetrain.rpm - 1595f) / 1595f;

                    engineThrottleSource1595za.volume = 0f;

                    engineThrottleSource2173za.volume = (1f - (drivetrain.rpm - 2173f) / 555f) * (lo / 19.32f) * af;
                    engineThrottleSource2173za.pitch = 1f + (drivetrain.rpm - 2173f) / 2173f;

                    engineThrottleSource2313.volume = ((drivetrain.rpm - 1595f) / 718f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource2313.pitch = 0.6895f + (drivetrain.rpm - 1595f) / 2313f;

                    engineThrottleSource2728za.volume = ((drivetrain.rpm - 2173f) / 555f) * (lo / 19.32f) * af;
                    engineThrottleSource2728za.pitch = 0.7965f + (drivetrain.rpm - 2173f) / 2728f;

                    engineThrottleSource3032.volume = 0f;
                    engineThrottleSource3570.volume = 0f;
                }
// 2313 - 2728
                if (drivetrain.rpm >= 2313f && drivetrain.rpm < 2728f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = 0f;
                    engineThrottleSource842.volume = 0f;
                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = 0f;
                    engineThrottleSource1595.volume = 0f;

                    engineThrottleSource1595za.volume = 0f;

                    engineThrottleSource2173za.volume = (1f - (drivetrain.rpm - 2173f) / 555f) * (lo / 19.32f) * af;
                    engineThrottleSource2173za.pitch = 1f + (drivetrain.rpm - 2173f) / 2173f;

                    engineThrottleSource2313.volume = (1f - (drivetrain.rpm - 2313f) / 719f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource2313.pitch = 1f + (drivetrain.rpm - 2313f) / 2313f;

                    engineThrottleSource2728za.volume = ((drivetrain.rpm - 2173f) / 555f) * (lo / 19.32f) * af;
                    engineThrottleSource2728za.pitch = 0.7965f + (drivetrain.rpm - 2173f) / 2728f;

                    engineThrottleSource3032.volume = ((drivetrain.rpm - 2313f) / 719f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource3032.pitch = 0.7628f + (drivetrain.rpm - 2313f) / 3032f;

                    engineThrottleSource3570.volume = 0f;
                }

// 2728 - 3032
                if (drivetrain.rpm >= 2728f && drivetrain.rpm < 3032f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = 0f;
                    engineThrottleSource842.volume = 0f;
                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = 0f;
                    engineThrottleSource1595.volume = 0f;

                    engineThrottleSource1595za.volume = 0f;

                    engineThrottleSource2173za.volume = 0f;

                    engineThrottleSource2313.volume = (1f - (drivetrain.rpm - 2313f) / 719f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource2313.pitch = 1f + (drivetrain.rpm - 2313f) / 2313f;

                    // From 2728 rpm, the 2728za loop holds its full lo weight and only its pitch
                    // keeps rising; rpm 3000 gives pitch 1.0997.
                    engineThrottleSource2728za.volume = ((lo / 19.32f)) * af;
                    engineThrottleSource2728za.pitch = 1f + (drivetrain.rpm - 2728f) / 2728f;

                    engineThrottleSource3032.volume = ((drivetrain.rpm - 2313f) / 719f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource3032.pitch = 0.7628f + (drivetrain.rpm - 2313f) / 3032f;

                    engineThrottleSource3570.volume = 0f;
                }

// 3032 - 3570
                if (drivetrain.rpm >= 3032f)
                {
                    // Manipulate volume
                    engineThrottleSource800.volume = 0f;
                    engineThrottleSource842.volume = 0f;
                    engineThrottleSource1019.volume = 0f;
                    engineThrottleSource1366.volume = 0f;
                    engineThrottleSource1595.volume = 0f;

                    engineThrottleSource1595za.volume = 0f;

                    engineThrottleSource2173za.volume = 0f;

                    engineThrottleSource2313.volume = 0f;

                    engineThrottleSource2728za.volume = ((lo / 19.32f)) * af;
                    engineThrottleSource2728za.pitch = 1f + (drivetrain.rpm - 2728f) / 2728f;

                    // The top band has no upper limit. 3032 fades into 3570 over 538 rpm, so at
                    // rpm 3301 each loop has a weight of 0.5.
                    engineThrottleSource3032.volume = (1f - (drivetrain.rpm - 3032f) / 538f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource3032.pitch = 1f + (drivetrain.rpm - 3032f) / 3032f;

                    engineThrottleSource3570.volume = ((drivetrain.rpm - 3032f) / 538f) * ((19.32f - lo) / 19.32f) * af;
                    engineThrottleSource3570.pitch = 0.8492f + (drivetrain.rpm - 3032f) / 3570f;
                }
            }
// Камеры 3 и 4
            if (cam3.enabled || cam4.enabled)
            {
                // Turn off engine audio
                engineThrottleSource800.volume = 0f;
                // Under cam3 or cam4, the unsuffixed and za loops are muted, and the vn and zavn
                // loops are set the same way, scaled by ag instead of af.
                engineThrottleSource842.volume = 0f;
                engineThrottleSource1019.volume = 0f;
                engineThrottleSource1366.volume = 0f;
                engineThrottleSource1595.volume = 0f;
                engineThrottleSource1595za.volume = 0f;
                engineThrottleSource2173za.volume = 0f;
                engineThrottleSource2313.volume = 0f;
                engineThrottleSource2728za.volume = 0f;
                engineThrottleSource3032.volume = 0f;
                engineThrottleSource3570.volume = 0f;
                if (drivetrain.rpm < 500f)
                {
                    // Below 817 rpm, the 817vn loop ramps with rpm/817; rpm 408.5 with lo 0 gives
                    // volume 0.5 × ag.
                    engineThrottleSource817vn.volume = (0f + (drivetrain.rpm / 817f)) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource817vn.pitch = 0f + (drivetrain.rpm / 817f);

                    engineThrottleSource841vn.volume = 0f;

                    // The zavn family ramps with rpm/1080 until 1080 rpm, independently of the vn
                    // breakpoints.
                    engineThrottleSource1080zavn.volume = (0f + (drivetrain.rpm / 1080f)) * (lo / 19.32f) * ag;
                    engineThrottleSource1080zavn.pitch = 0f + (drivetrain.rpm / 1080f);

                    engineThrottleSource1141vn.volume = 0f;
                    engineThrottleSource1312zavn.volume = 0f;
                    engineThrottleSource1942zavn.volume = 0f;
                    engineThrottleSource2151vn.volume = 0f;
                    engineThrottleSource2811zavn.volume = 0f;
                    engineThrottleSource2866vn.volume = 0f;
                    engineThrottleSource3534vn.volume = 0f;
                }
// 500 - 817

                if (drivetrain.rpm >= 500f && drivetrain.rpm < 817f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = (0f + (drivetrain.rpm / 817f)) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource817vn.pitch = 0f + (drivetrain.rpm / 817f);

                    engineThrottleSource841vn.volume = 0f;

                    engineThrottleSource1080zavn.volume = (0f + (drivetrain.rpm / 1080f)) * (lo / 19.32f) * ag;
                    engineThrottleSource1080zavn.pitch = 0f + (drivetrain.rpm / 1080f);

                    engineThrottleSource1141vn.volume = 0f;
                    engineThrottleSource1312zavn.volume = 0f;
                    engineThrottleSource1942zavn.volume = 0f;
                    engineThrottleSource2151vn.volume = 0f;
                    engineThrottleSource2811zavn.volume = 0f;
                    engineThrottleSource2866vn.volume = 0f;
                    engineThrottleSource3534vn.volume = 0f;
                }

// 817 - 841

                if (drivetrain.rpm >= 817f && drivetrain.rpm < 841f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = (1f - (drivetrain.rpm - 817f) / 24f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource817vn.pitch = 1f + (drivetrain.rpm - 817f) / 817f;

                    // The narrowest crossfade, 24 rpm wide. At rpm 829, each loop has a weight of
                    // 0.5, and 0.9714 ≈ 817/841 keeps the entering pitch continuous.
                    engineThrottleSource841vn.volume = ((drivetrain.rpm - 817f) / 24f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource841vn.pitch = 0.9714f + (drivetrain.rpm - 817f) / 841f;

                    engineThrottleSource1080zavn.volume = (0f + (drivetrain.rpm / 1080f)) * (lo / 19.32f) * ag;
                    engineThrottleSource1080zavn.pitch = 0f + (drivetrain.rpm / 1080f);

                    engineThrottleSource1141vn.volume = 0f;
                    engineThrottleSource1312zavn.volume = 0f;
                    engineThrottleSource1942zavn.volume = 0f;
                    engineThrottleSource2151vn.volume = 0f;
                    engineThrottleSource2811zavn.volume = 0f;
                    engineThrottleSource2866vn.volume = 0f;
                    engineThrottleSource3534vn.volume = 0f;
                }

// 841 - 1080

                if (drivetrain.rpm >= 841f && drivetrain.rpm < 1080f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = 0f;

                    // 841vn fades into 1141vn over 300 rpm, across this band and the next, and
                    // 0.737 ≈ 841/1141.
                    engineThrottleSource841vn.volume = (1f - (drivetrain.rpm - 841f) / 300f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource841vn.pitch = 1f + (drivetrain.rpm - 841f) / 841f;

                    engineThrottleSource1080zavn.volume = (0f + (drivetrain.rpm / 1080f)) * (lo / 19.32f) * ag;
                    engineThrottleSource1080zavn.pitch = 0f + (drivetrain.rpm / 1080f);

                    engineThrottleSource1141vn.volume = ((drivetrain.rpm - 841f) / 300f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource1141vn.pitch = 0.737f + (drivetrain.rpm - 841f) / 1141f;

                    engineThrottleSource1312zavn.volume = 0f;
                    engineThrottleSource1942zavn.volume = 0f;
                    engineThrottleSource2151vn.volume = 0f;
                    engineThrottleSource2811zavn.volume = 0f;
                    engineThrottleSource2866vn.volume = 0f;
                    engineThrottleSource3534vn.volume = 0f;
                }

// 1080 - 1141

                if (drivetrain.rpm >= 1080f && drivetrain.rpm < 1141f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = 0f;

                    engineThrottleSource841vn.volume = (1f - (drivetrain.rpm - 841f) / 300f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource841vn.pitch = 1f + (drivetrain.rpm - 841f) / 841f;

                    // The zavn family leaves its ramp here: 1080zavn fades into 1312zavn over 232
                    // rpm, with 0.8231 ≈ 1080/1312.
                    engineThrottleSource1080zavn.volume = (1f - (drivetrain.rpm - 1080f) / 232f) * (lo / 19.32f) * ag;
                    engineThrottleSource1080zavn.pitch = 1f + (drivetrain.rpm - 1080f) / 1080f;

                    engineThrottleSource1141vn.volume = ((drivetrain.rpm - 841f) / 300f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource1141vn.pitch = 0.737f + (drivetrain.rpm - 841f) / 1141f;

                    engineThrottleSource1312zavn.volume = ((drivetrain.rpm - 1080f) / 232f) * (lo / 19.32f) * ag;
                    engineThrottleSource1312zavn.pitch = 0.8231f + (drivetrain.rpm - 1080f) / 1312f;

                    engineThrottleSource1942zavn.volume = 0f;
                    engineThrottleSource2151vn.volume = 0f;
                    engineThrottleSource2811zavn.volume = 0f;
                    engineThrottleSource2866vn.volume = 0f;
                    engineThrottleSource3534vn.volume = 0f;
                }

// 1141 - 1312

                if (drivetrain.rpm >= 1141f && drivetrain.rpm < 1312f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = 0f;
                    engineThrottleSource841vn.volume = 0f;

                    engineThrottleSource1080zavn.volume = (1f - (drivetrain.rpm - 1080f) / 232f) * (lo / 19.32f) * ag;
                    engineThrottleSource1080zavn.pitch = 1f + (drivetrain.rpm - 1080f) / 1080f;

                    // 1141vn fades into 2151vn over 1010 rpm, which spans three bands. At rpm
                    // 1646, each has a weight of 0.5.
                    engineThrottleSource1141vn.volume = (1f - (drivetrain.rpm - 1141f) / 1010f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource1141vn.pitch = 1f + (drivetrain.rpm - 1141f) / 1141f;

                    engineThrottleSource1312zavn.volume = ((drivetrain.rpm - 1080f) / 232f) * (lo / 19.32f) * ag;
                    engineThrottleSource1312zavn.pitch = 0.8231f + (drivetrain.rpm - 1080f) / 1312f;

                    engineThrottleSource1942zavn.volume = 0f;

                    engineThrottleSource2151vn.volume = ((drivetrain.rpm - 1141f) / 1010f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource2151vn.pitch = 0.5304f + (drivetrain.rpm - 1141f) / 2151f;

                    engineThrottleSource2811zavn.volume = 0f;
                    engineThrottleSource2866vn.volume = 0f;
                    engineThrottleSource3534vn.volume = 0f;
                }

// 1312 - 1942

                if (drivetrain.rpm >= 1312f && drivetrain.rpm < 1942f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = 0f;
                    engineThrottleSource841vn.volume = 0f;
                    engineThrottleSource1080zavn.volume = 0f;

                    engineThrottleSource1141vn.volume = (1f - (drivetrain.rpm - 1141f) / 1010f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource1141vn.pitch = 1f + (drivetrain.rpm - 1141f) / 1141f;

                    engineThrottleSource1312zavn.volume = (1f - (drivetrain.rpm - 1312f) / 630f) * (lo / 19.32f) * ag;
                    engineThrottleSource1312zavn.pitch = 1f + (drivetrain.rpm - 1312f) / 1312f;

                    engineThrottleSource1942zavn.volume = ((drivetrain.rpm - 1312f) / 630f) * (lo / 19.32f) * ag;
                    engineThrottleSource1942zavn.pitch = 0.6755f + (drivetrain.rpm - 1312f) / 1942f;

                    engineThrottleSource2151vn.volume = ((drivetrain.rpm - 1141f) / 1010f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource2151vn.pitch = 0.5304f + (drivetrain.rpm - 1141f) / 2151f;

                    engineThrottleSource2811zavn.volume = 0f;
                    engineThrottleSource2866vn.volume = 0f;
                    engineThrottleSource3534vn.volume = 0f;
                }

// 1942 - 2151

                if (drivetrain.rpm >= 1942f && drivetrain.rpm < 2151f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = 0f;
                    engineThrottleSource841vn.volume = 0f;
                    engineThrottleSource1080zavn.volume = 0f;

                    engineThrottleSource1141vn.volume = (1f - (drivetrain.rpm - 1141f) / 1010f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource1141vn.pitch = 1f + (drivetrain.rpm - 1141f) / 1141f;

                    engineThrottleSource1312zavn.volume = 0f;

                    engineThrottleSource1942zavn.volume = (1f - (drivetrain.rpm - 1942f) / 869f) * (lo / 19.32f) * ag;
                    engineThrottleSource1942zavn.pitch = 1f + (drivetrain.rpm - 1942f) / 1942f;

                    engineThrottleSource2151vn.volume = ((drivetrain.rpm - 1141f) / 1010f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource2151vn.pitch = 0.5304f + (drivetrain.rpm - 1141f) / 2151f;

                    engineThrottleSource2811zavn.volume = ((drivetrain.rpm - 1942f) / 869f) * (lo / 19.32f) * ag;
                    engineThrottleSource2811zavn.pitch = 0.6912f + (drivetrain.rpm - 1942f) / 2811f;

                    engineThrottleSource2866vn.volume = 0f;
                    engineThrottleSource3534vn.volume = 0f;
                }
// 2151 - 2811
                if (drivetrain.rpm >= 2151f && drivetrain.rpm < 2811f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = 0f;
                    engineThrottleSource841vn.volume = 0f;
                    engineThrottleSource1080zavn.volume = 0f;

                    engineThrottleSource1141vn.volume = 0f;
                    engineThrottleSource1312zavn.volume = 0f;

                    engineThrottleSource1942zavn.volume = (1f - (drivetrain.rpm - 1942f) / 869f) * (lo / 19.32f) * ag;
                    engineThrottleSource1942zavn.pitch = 1f + (drivetrain.rpm - 1942f) / 1942f;

                    engineThrottleSource2151vn.volume = (1f - (drivetrain.rpm - 2151f) / 715f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource2151vn.pitch = 1f + (drivetrain.rpm - 2151f) / 2151f;

                    engineThrottleSource2811zavn.volume = ((drivetrain.rpm - 1942f) / 869f) * (lo / 19.32f) * ag;
                    engineThrottleSource2811zavn.pitch = 0.6912f + (drivetrain.rpm - 1942f) / 2811f;

                    engineThrottleSource2866vn.volume = ((drivetrain.rpm - 2151f) / 715f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource2866vn.pitch = 0.7505f + (drivetrain.rpm - 2151f) / 2866f;

                    engineThrottleSource3534vn.volume = 0f;
                }
// 2811 - 2866
                if (drivetrain.rpm >= 2811f && drivetrain.rpm < 2866f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = 0f;
                    engineThrottleSource841vn.volume = 0f;
                    engineThrottleSource1080zavn.volume = 0f;
                    engineThrottleSource1141vn.volume = 0f;
                    engineThrottleSource1312zavn.volume = 0f;
                    engineThrottleSource1942zavn.volume = 0f;

                    engineThrottleSource2151vn.volume = (1f - (drivetrain.rpm - 2151f) / 715f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource2151vn.pitch = 1f + (drivetrain.rpm - 2151f) / 2151f;

                    // From 2811 rpm, the 2811zavn loop holds its full lo weight and only its pitch
                    // rises.
                    engineThrottleSource2811zavn.volume = ((lo / 19.32f)) * ag;
                    engineThrottleSource2811zavn.pitch = 1f + (drivetrain.rpm - 2811f) / 2811f;

                    engineThrottleSource2866vn.volume = ((drivetrain.rpm - 2151f) / 715f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource2866vn.pitch = 0.7505f + (drivetrain.rpm - 2151f) / 2866f;

                    engineThrottleSource3534vn.volume = 0f;
                }

// 2866 - 3534
                if (drivetrain.rpm >= 2866f)
                {
                    // Manipulate volume
                    engineThrottleSource817vn.volume = 0f;
                    engineThrottleSource841vn.volume = 0f;
                    engineThrottleSource1080zavn.volume = 0f;
                    engineThrottleSource1141vn.volume = 0f;
                    engineThrottleSource1312zavn.volume = 0f;
                    engineThrottleSource2151vn.volume = 0f;

                    engineThrottleSource2811zavn.volume = ((lo / 19.32f)) * ag;
                    engineThrottleSource2811zavn.pitch = 1f + (drivetrain.rpm - 2811f) / 2811f;

                    // Top vn band with no upper limit: 2866vn fades into 3534vn over 668 rpm, so
                    // rpm 3200 gives them weights of 0.5 each.
                    engineThrottleSource2866vn.volume = (1f - (drivetrain.rpm - 2866f) / 668f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource2866vn.pitch = 1f + (drivetrain.rpm - 2866f) / 2866f;

                    engineThrottleSource3534vn.volume = ((drivetrain.rpm - 2866f) / 668f) * ((19.32f - lo) / 19.32f) * ag;
                    engineThrottleSource3534vn.pitch = 0.8109f + (drivetrain.rpm - 2866f) / 3534f;
                }
            }

// КПП звук
            // КПП
            if (drivetrain.clutch != null)
            {
                // On
                if (drivetrain.clutch.GetClutchPosition() != 0 && drivetrain.ratio != 0)
                {
                    float differentialSpeed=0f;
                    float ratio;
                    float volume = transmissionVolume;
                    float speed;

                    // Manipulate volume and pitch
                    differentialSpeed = Mathf.Abs(drivetrain.differentialSpeed * 0.01f);
                    ratio = Mathf.Abs(drivetrain.ratio / drivetrain.lastGearRatio);
                    if (drivetrain.ratio < 0)
                    {
                        volume = transmissionVolumeReverse;
                    }
                    speed = drivetrain.velo;
                    
                }
                else
                {
                    // With the clutch position at zero or a zero ratio, the transmission loop is
                    // muted.
                    transmissionSource.volume = 0;
                }
            }



// If a shift was triggered, reset the trigger
            if (drivetrain.shiftTriggered)
            {
                // This flag was already cleared at the shift block near the top of FixedUpdate in
                // the same step.
                drivetrain.shiftTriggered = false;
            }


        }

// Wind sound

        if (windSource != null)
        {
            // Set wind source volume
            windSource.volume = Mathf.Clamp01(Mathf.Abs(cardynamics.velo) * windVolume * 0.006f);
        }

// Wheel skid sounds     
        k = 0;
        // rimScraping is recomputed from scratch each step. OnCollisionExit reads the value left
        // by the most recent step.
        rimScraping = false;
        // k walks skidSource and rollingNoiseSource in step with allWheels, so both arrays must
        // have been built in Start from the same wheel list.
        foreach (Wheel wh in axles.allWheels)
        {
	
            // Scrape volume is |angularVelocity| × 0.01 + |slipVelo| × 0.035 clamped to 1, then
            // scaled. When several rims scrape, the last one in the array sets the volume.
            if (wh.rimScraping)

            {
                rimScraping = true;
                scrapeNoiseSource.volume = Mathf.Clamp01(Mathf.Abs(wh.angularVelocity) * 0.01f +
                                                         Mathf.Abs(wh.slipVelo) * 0.035f) * scrapeNoiseVolume;
                scrapeNoiseSource.loop = true;
                if ((!scrapeNoiseSource.isPlaying))
                {
                    scrapeNoiseSource.Play();
                }

            }
            else
            {
                // Each wheel overwrites the loop flag, so after the pass it reflects the last
                // wheel in the array.
                scrapeNoiseSource.loop = false;
            }
           
            // The rolling-noise handling is nested in this check, so a null skid source also skips
            // that wheel's rolling source.
            if (skidSource[k] != null)
            {
                skidSource[k].pitch = skidPitchFactor;
                skidSource[k].volume =
                    Mathf.Clamp(Mathf.Abs(wh.slipVelo) * 0.00875f, 0f, skidVolume);
                // Slip velocities under about 1.14 give 0.01 or less and are muted outright. For
                // example, slipVelo 40 gives 0.35, capped at skidVolume.
                if (skidSource[k].volume <= 0.01f)
                {
                    skidSource[k].volume = 0f;
                }

// Check surface type of each wheel...
                if (wh.surfaceType == CarDynamics.SurfaceType.none)
                {
                    // With no surface, only the rolling loop is muted, and the skid volume
                    // computed above stays.
                    rollingNoiseSource[k].volume = 0f;
                }
                else if (wh.surfaceType == CarDynamics.SurfaceType.grass)
                {
                    // Grass, sand and offroad share this logic with different clips. Volume is
                    // |angularVelocity| × 0.01 + |slipVelo| × 0.035 clamped to 1, so 30 and 2 give
                    // 0.37. On these surfaces, skid is muted.
                    rollingNoiseSource[k].clip = rollingNoiseGrass;
                    rollingNoiseSource[k].volume = Mathf.Clamp01(Mathf.Abs(wh.angularVelocity) * 0.01f +
                                                                   Mathf.Abs(wh.slipVelo) * 0.035f);
// If wheel not playing, play the sound...
                    if (!rollingNoiseSource[k].isPlaying)
                    {
                        // Rolling loops are started lazily, the first time their wheel reaches a
                        // noisy surface.
                        rollingNoiseSource[k].Play();
                    }

// If the wheel is not grounded, or the volume is <= 0.01, mute the audio source...
                    if (rollingNoiseSource[k].volume <= 0.01f || !wh.onGroundDown)
                    {
                        rollingNoiseSource[k].volume = 0f;
                    }

                    // On loose surfaces, the skid loop is silenced, and slip is heard only through
                    // the rolling volume.
                    skidSource[k].volume = 0f;

                }
                else if (wh.surfaceType == CarDynamics.SurfaceType.sand)
                {
                    rollingNoiseSource[k].clip = rollingNoiseSand;
                    rollingNoiseSource[k].volume = Mathf.Clamp01(Mathf.Abs(wh.angularVelocity) * 0.01f +
                                                                   Mathf.Abs(wh.slipVelo) * 0.035f);

// If wheel not playing, play the sound...
                    if (!rollingNoiseSource[k].isPlaying)
                    {
                        rollingNoiseSource[k].Play();
                    }

// If the wheel is not grounded, or the volume is <= 0.01, mute the audio source...
                    if (rollingNoiseSource[k].volume <= 0.01f || !wh.onGroundDown)
                    {
                        rollingNoiseSource[k].volume = 0f;
                    }

                    skidSource[k].volume = 0f;
                }
                else if (wh.surfaceType == CarDynamics.SurfaceType.offroad)
                {
                    rollingNoiseSource[k].clip = rollingNoiseOffroad;
                    rollingNoiseSource[k].volume = Mathf.Clamp01(Mathf.Abs(wh.angularVelocity) * 0.01f +
                                                                   Mathf.Abs(wh.slipVelo) * 0.035f);

// If wheel not playing, play the sound...
                    if (!rollingNoiseSource[k].isPlaying)
                    {
                        rollingNoiseSource[k].Play();
                    }

// If the wheel is not grounded, or the volume is <= 0.01, mute the audio source...
                    if (rollingNoiseSource[k].volume <= 0.01f || !wh.onGroundDown)
                    {
                        rollingNoiseSource[k].volume = 0f;
                    }

                    skidSource[k].volume = 0f;
                }
                else if (wh.surfaceType == CarDynamics.SurfaceType.oil)
                {
                    // On oil, both the rolling and the skid loop of the wheel are silenced.
                    rollingNoiseSource[k].clip = null;
                    rollingNoiseSource[k].volume = 0f;
                    if (!rollingNoiseSource[k].isPlaying)
                    {
                        rollingNoiseSource[k].Stop();
                    }

                    skidSource[k].volume = 0f;
                }
            }

            // k advances once per wheel, whatever branch that wheel took, so the indices stay
            // aligned.
            k++;
        }
    }

    /// <summary>
    /// Sets crash and scrape sounds when a non-wheel collider first touches something;
    /// OnCollisionStay and OnCollisionExit continue the scrape from there.
    /// </summary>
    void OnCollisionEnter (Collision collInfo)
    {
        // Only the first contact is tested. LayerMask.NameToLayer returns -1 when no layer named
        // Wheel exists, and in that case no contact is filtered out.
        if ((collInfo.contacts.Length > 0) && (collInfo.contacts[0].thisCollider.gameObject.layer !=
                                               LayerMask.NameToLayer("Wheel")))
        {
            // volumeFactor is clamp01(speed × 0.1) × clamp01(0.3 + |cos|) between impact direction
            // and normal. A 12 m/s head-on hit gives 1 × 1 = 1; 5 m/s with |cos| 0.2 gives 0.5 ×
            // 0.5 = 0.25.
            volumeFactor = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 0.1f);
            volumeFactor *= Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
            // The high-speed crash plays only above 0.9 and only if it is not already playing. The
            // head-on example plays at 0.75.
            if (volumeFactor > 0.9f && !crashHiSpeedSource.isPlaying)
            {
                crashHiSpeedSource.volume = Mathf.Clamp01(volumeFactor * crashHighVolume);
                crashHiSpeedSource.Play();
            }

            // The low-speed crash plays on any qualifying contact while idle. The 0.25 example
            // gives a volume of 0.175.
            if (!crashLowSpeedSource.isPlaying)
            {
                crashLowSpeedSource.volume = Mathf.Clamp01(volumeFactor * crashLowVolume);
                crashLowSpeedSource.Play();
            }

            // The scrape starts here as a single non-looping play. If contact lasts,
            // OnCollisionStay switches it to looping with the gentler factor of 10.
            if (!scrapeNoiseSource.isPlaying)
            {
                scrapeNoiseSource.volume = SetScrapeNoiseVolume(collInfo);
                scrapeNoiseSource.loop = false;
                scrapeNoiseSource.Play();
            }
        }
    }

    /// <summary>
    /// On separation, the scrape is silenced and its loop cleared, unless the last FixedUpdate saw
    /// a rim scraping; in that case FixedUpdate keeps control of the loop.
    /// </summary>
    void OnCollisionExit()
    {
        if (!rimScraping)
        {
            scrapeNoiseSource.volume = 0;
            scrapeNoiseSource.loop = false;
        }
    }
    
    /// <summary>
    /// Called for each touching collider every physics step, with no layer filter. It keeps the
    /// scrape loop running at the volume SetScrapeNoiseVolume returns for a factor of 10.
    /// </summary>
    void OnCollisionStay(Collision collInfo)
    {
      
            scrapeNoiseSource.volume = SetScrapeNoiseVolume(collInfo, 10f);
            scrapeNoiseSource.loop = true;           
            if (!scrapeNoiseSource.isPlaying)
            {
                scrapeNoiseSource.Play();
            }
        
    }

    /// <summary>
    /// Returns clamp01(speed / factor × (1 - |cos|) × scrapeNoiseVolume), where cos is taken
    /// between the contact normal and the impact direction. A head-on hit gives 0; sliding along
    /// the surface gives full weight. With no contacts, the angle term stays 0, so the result is 0.
    /// </summary>
    float SetScrapeNoiseVolume(Collision collInfo, float factor =1)
    {
        // The factor divides the relative speed. With factor 10, 20 m/s of parallel sliding gives
        // 2, which is clamped to 1, while 5 m/s gives 0.5.
        float relClamped = collInfo.relativeVelocity.magnitude/ factor;         
        float angle = 0;
        if (collInfo.contacts.Length > 0)
        {
            // The angle term is 1 minus the absolute cosine: 0 for motion along the normal and 1
            // for motion along the surface.
            angle = 1-Mathf.Abs(Vector3.Dot(collInfo.contacts[0].normal, collInfo.relativeVelocity.normalized));
        }
        return Mathf.Clamp01(relClamped * angle * scrapeNoiseVolume);
    }
}
