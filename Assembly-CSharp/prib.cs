/*
 * Runs a vehicle's controls and gauges each frame. It reads engine, wheel and button state from
 * the Drivetrain, Wheel, knop1 and knop2 components, runs small simulations of coolant
 * temperature, fuel, odometer, two air-pressure circuits and suspension height, and writes the
 * results back to those components and to needle, wheel and pedal transforms. OnGUI supplies
 * on-screen sliders and buttons for throttle, brake, steering and the gear choice perd, while
 * Update also reads the W, S, A and D keys. The temperature, fuel, odometer and air-compressor
 * steps advance only when Time.time passes a stored deadline, so each runs at most once per its
 * interval. Some values are copied out early in Update and set later in it, so their consumers see
 * the previous frame's value.
 */
using UnityEngine;
using System;

[System.Serializable]
public class prib : MonoBehaviour {
	public Material vkl1;
	public Material vkl2;
	public Material vikl;
	public Material vkl3;
	public Material vikl1;
	public Material gabvkl;
	public Material gabvikl;
	public GameObject COG;
	public GameObject l60m;
	public GameObject drt;
	public GameObject gaz;
	public GameObject tor;
	public GameObject knp;
	public GameObject zad;
	public GameObject torm;
	public GameObject fl;
	public GameObject fr;
	public GameObject rl;
	public GameObject rr;
	public float fldavl;
	public float frdavl;
	public float rldavl;
	public float rrdavl;
	public GameObject vr;
	public GameObject cm;
	public GameObject cc;
	public GameObject adom01;
	public GameObject adom1;
	public GameObject adom10;
	public GameObject adom100;
	public GameObject adom1000;
	public GameObject adom10000;
	public GameObject adom100000;
	public GameObject dattop;
	public GameObject dattem;
	public GameObject datmas;
	public float adomz1;
	public float adomz10;
	public float adomz100;
	public float adomz1000;
	public float adomz10000;
	public float adomz100000;
	public float gazn;
	public float torn;
	public float torn1;
	public float torn2;
	public bool torn3;
	public bool torn4;
	public float torn5;
	public float torn6;
	public float gazu;
	public float toru;
	public float velo;
	public float adom;
	public float velo1;
	public float ruch;
	public float ruch1;
	public float vrem;
	public float vrem1;
	public float vrem2;
	public int ga;
	public int gar;
	public int ger;
	public bool adomf1;
	public bool adomf10;
	public bool adomf100;
	public bool adomf1000;
	public bool adomf10000;
	public bool adomf100000;
	public bool gazb;
	public bool torb;
	public int knpi;
	public bool knp1;
	public bool knp2;
	public bool knp3;
	public bool knp4;
	public bool knp6;
	public bool knp11;
	public bool knp12;
	public bool knp13;
	public bool knp14;
	public bool knp16;
	public bool knp23;
	public bool knp232;
	public bool knp24;
	public bool knp242;
	public bool knp25;
	public bool knp252;
	public bool knp26;
	public bool knp27;
	public bool knp28;
	public bool knp29;
	public bool knp42;
	public bool knp44;
	public bool knp45;
	public bool knp47;
	public bool knp49;
	public bool knp50;
	public bool roolf2;
	public int perd;
	public float sw2;
	public float sr2;
	public float xo;
	public float lo;
	public float lp;
	public float lp1;
	public float bk;
	public float tm;
	public float tm1;
	public float ms;
	public float ms1;
	public float xo1;
	public bool zo;
	public GameObject kolesoperlevo;
	public GameObject kolesoperprav;
	public GameObject kolesozadlevo;
	public GameObject kolesozadprav;
	public GameObject strelkadavl1;
	public GameObject strelkadavl2;
	public GameObject strelkatorn1;
	public GameObject strelkatorn2;
	public bool kompresor1;
	public bool kompresor2;
	public bool klapan1;
	public bool klapan2;
	public bool sbros1;
	public bool sbros2;
	public int perekl;
	public float davl1;
	public float davl2;
	public float davl3;
	public float davl4;
	public float davl5;
	public float davl6;
	public float davl7;
	public float davl8;
	public bool davl9;
	public bool davl10;
	/// <summary>
	/// Front wheels take this as local y; starting above 0.95 keeps knp50 raised until the valve
	/// logic lowers it toward 0.9.
	/// </summary>
	public float podveska1 = 1;
	public float podveska2 = 1.1F;
	public bool so;
	public float sp;
	public bool ao;
	public bool re;
	public bool re1;
	public bool re2;
	public bool adm;
	public float interval = 2;
	public float rpm;
	/// <summary>
	/// The default of 300 puts the fuel needle bk at -85 in Start.
	/// </summary>
	public float bak = 300;
	/// <summary>
	/// Starts at 25, the point where the temperature needle angle tm leaves 0.
	/// </summary>
	public float tem = 25;
	public float tem1 = 25;
	public float t1;
	public float t2;
	public float t3;
	public float t4;
	public float t5;
	public float t6;
	public float t7;
	public float t8;
	public float t9;
	public float t10;
	public float t11;

	/// <summary>
	/// Puts the fuel needle bk at the angle for the current bak before the first Update; with bak
	/// 300 that is -85.
	/// </summary>
	public void Start () {
		torb = false;
		xo = 0;
		bk = -(85*bak/300);
	}

	/// <summary>
	/// When gazb or torb has been set by the keyboard, a blank button is drawn over the matching
	/// slider, and clicking it clears the flag so the key ramp in Update stops overwriting that
	/// slider. The gear buttons store 1 to 6 in perd (1, 2, 3, D, N, R in that order) and set
	/// knop2.knp; Update passes perd on to knop2.gar.
	/// </summary>
	public void OnGUI () {
		if (gazb) if (GUI.Button (new Rect (Screen.width-25, Screen.height-130, 10, 120),"")) gazb = false;
		if (torb) if (GUI.Button (new Rect (Screen.width-45, Screen.height-130, 10, 120),"")) torb = false;
		gazn = GUI.VerticalSlider (new Rect (Screen.width-25, Screen.height-130, 10, 120), gazn, 0 , 1);
		torn = GUI.VerticalSlider (new Rect (Screen.width-45, Screen.height-130, 10, 120), torn, 0 , 1);
		if (GUI.Button (new Rect (Screen.width-80, Screen.height-130, 25, 20), "1")) {perd = 1; knp.GetComponent<knop2>().knp = true;}
		if (GUI.Button (new Rect (Screen.width-80, Screen.height-110, 25, 20), "2")) {perd = 2; knp.GetComponent<knop2>().knp = true;}
		if (GUI.Button (new Rect (Screen.width-80, Screen.height-90, 25, 20), "3")) {perd = 3; knp.GetComponent<knop2>().knp = true;}
		if (GUI.Button (new Rect (Screen.width-80, Screen.height-70, 25, 20), "D")) {perd = 4; knp.GetComponent<knop2>().knp = true;}
		if (GUI.Button (new Rect (Screen.width-80, Screen.height-50, 25, 20), "N")) {perd = 5; knp.GetComponent<knop2>().knp = true;}
		if (GUI.Button (new Rect (Screen.width-80, Screen.height-30, 25, 20), "R")) {perd = 6; knp.GetComponent<knop2>().knp = true;}
		// The A/D keys and the self-centring in Update edit this same xo, always kept within
		// -1..1.
		xo = GUI.HorizontalSlider (new Rect (Screen.width-80, Screen.height-150, 65, 10), xo, -1, 1);	
	}

	/// <summary>
	/// Order matters: inputs from Drivetrain, knop1, knop2 and the wheels are read first and many
	/// are forwarded to SoundController, then the gauges and simulations run, and the pedal, brake
	/// and gear outputs reach Drivetrain near the end.
	/// </summary>
	public void Update () {
		t1 = Time.time; 
		rpm = drt.GetComponent<Drivetrain>().rpm;
		lp = drt.GetComponent<Drivetrain>().lp;
		so = drt.GetComponent<Drivetrain>().so;
		perekl = drt.GetComponent<Drivetrain>().perekl;
		knp49 = knp.GetComponent<knop2>().knp49;
		knp42 = knp.GetComponent<knop2>().knp42;
		// Each wheel's compression1 is only passed on to SoundController below; it takes no part
		// in the pressure model further down.
		frdavl = fr.GetComponent<Wheel>().compression1;
		fldavl = fl.GetComponent<Wheel>().compression1;
		rrdavl = rr.GetComponent<Wheel>().compression1;
		rldavl = rl.GetComponent<Wheel>().compression1;
		sp = knp.GetComponent<knop1>().sp;
		sw2 = knp.GetComponent<knop1>().sw2;
		sr2 = knp.GetComponent<knop1>().sr2;
		roolf2 = knp.GetComponent<knop1>().roolf2;
		knp1 = knp.GetComponent<knop1>().knp1;
		knp2 = knp.GetComponent<knop1>().knp2;
		knp3 = knp.GetComponent<knop1>().knp3;
		knp4 = knp.GetComponent<knop1>().knp4;
		knp6 = knp.GetComponent<knop1>().knp6;
		knp11 = knp.GetComponent<knop1>().knp11;
		knp12 = knp.GetComponent<knop1>().knp12;
		knp13 = knp.GetComponent<knop1>().knp13;
		knp14 = knp.GetComponent<knop1>().knp14;
		knp16 = knp.GetComponent<knop1>().knp16;
		// knop1's knp23 to knp25 are held in knp232, knp242 and knp252 because the fields knp23 to
		// knp25 carry knop2's values in the steering-return logic.
		knp232 = knp.GetComponent<knop1>().knp23;
		knp242 = knp.GetComponent<knop1>().knp24;
		knp252 = knp.GetComponent<knop1>().knp25;
		knp26 = knp.GetComponent<knop1>().knp26;
		knp27 = knp.GetComponent<knop1>().knp27;
		knp28 = knp.GetComponent<knop1>().knp28;
		knp29 = knp.GetComponent<knop1>().knp29;
		knpi = knp.GetComponent<knop1>().knp;
		ga = knp.GetComponent<knop2>().ga;
		drt.GetComponent<SoundController>().perekl = perekl;
		drt.GetComponent<SoundController>().ga = ga;
		drt.GetComponent<SoundController>().sw2 = sw2;
		drt.GetComponent<SoundController>().sr2 = sr2;
		drt.GetComponent<SoundController>().roolf2 = roolf2;
		drt.GetComponent<SoundController>().knp = knpi;
		drt.GetComponent<SoundController>().knp1 = knp1;
		drt.GetComponent<SoundController>().knp2 = knp2;
		drt.GetComponent<SoundController>().knp3 = knp3;
		drt.GetComponent<SoundController>().knp4 = knp4;
		drt.GetComponent<SoundController>().knp6 = knp6;
		drt.GetComponent<SoundController>().dvr1 = knp11;
		drt.GetComponent<SoundController>().dvr2 = knp12;
		drt.GetComponent<SoundController>().dvr3 = knp13;
		drt.GetComponent<SoundController>().dvr4 = knp14;
		drt.GetComponent<SoundController>().knp16 = knp16;
		drt.GetComponent<SoundController>().knp23 = knp232;
		drt.GetComponent<SoundController>().knp24 = knp242;
		drt.GetComponent<SoundController>().knp25 = knp252;
		drt.GetComponent<SoundController>().knp26 = knp26;
		drt.GetComponent<SoundController>().knp27 = knp27;
		drt.GetComponent<SoundController>().knp28 = knp28;
		drt.GetComponent<SoundController>().knp29 = knp29;
		drt.GetComponent<SoundController>().knp49 = knp49;
		// The pressure code further down sets these flags at the end of a frame and clears them
		// the next, so SoundController receives the flag raised in the previous frame.
		drt.GetComponent<SoundController>().sbros1 = sbros1;
		drt.GetComponent<SoundController>().sbros2 = sbros2;
		drt.GetComponent<SoundController>().sp = sp;	
		drt.GetComponent<SoundController>().ppkoldavl = frdavl;
		drt.GetComponent<SoundController>().plkoldavl = fldavl;
		drt.GetComponent<SoundController>().zpkoldavl = rrdavl;
		drt.GetComponent<SoundController>().zlkoldavl = rldavl;
		// ms is the target tilt for datmas and is linear in rpm: rpm 1241 gives -45 degrees. At
		// rpm 2620 or above ms is not updated and keeps its last value.
		if (rpm < 2620) ms = -90f*rpm/2482;
		// While knp49 holds, ms1 moves toward ms: a drop of more than 14 degrees is taken 7 per
		// frame, and a smaller drop or any rise is applied at once. Example: ms -60 with ms1 -10
		// gives -17, -24 and so on until within 14, then snaps. Without knp49 the needle climbs
		// back to 0 by 7 per frame.
		if (knp49) {
			if (ms < ms1) {
				if (ms-ms1 < -14) ms1 -= 7;
				else ms1 = ms;
			}
			else ms1 = ms;
		}
		else {
			if (ms1 < 0) {
				if (ms1 < -14) ms1 += 7;
				else ms1 = 0;
			}
			else ms1 = 0;
		}
		float reset = ms1;
		// The three writes set x to ms1 and zero y and z; each new Vector3 reads back the axes
		// written just before it.
		datmas.transform.localEulerAngles=new Vector3(reset,datmas.transform.localEulerAngles.y,datmas.transform.localEulerAngles.z);
		int reset2 = 0;
		datmas.transform.localEulerAngles=new Vector3(datmas.transform.localEulerAngles.x,reset2,datmas.transform.localEulerAngles.z);
		int reset3 = 0;
		datmas.transform.localEulerAngles=new Vector3(datmas.transform.localEulerAngles.x,datmas.transform.localEulerAngles.y,reset3);
		// Temperature steps at most once every t9 seconds, since t8 is pushed t9 past the current
		// time at the end of this block.
		if (t8 < t1) {
		// Cooling depends on the band tem is in; above 90 both of the last two lines apply,
		// removing 0.05234 per step.
		if (tem < 35) tem -= 0.0001f;
		if (tem >= 35 && tem < 60) tem -= 0.0078f;
		if (tem >= 60 && tem < 70) tem -= 0.01f;
		if (tem >= 70 && tem < 90) tem -= 0.0118f;
		if (tem >= 90) tem -= 0.046f;
		if (tem > 90) tem -= 0.00634f;
		// Each band heats the same way: rpm below 800 adds a linear share, and rpm above 800 adds
		// a fixed base plus a share of rpm/2800. The knp42 with knp49 bonus applies only below 70.
		// Example below 35: rpm 400 adds 0.0223 and rpm 2800 adds 0.0639.
		if (tem < 35) {
			if (knp42 && knp49) tem += 0.0252f;
			if (rpm > 0 && rpm < 800) tem += 0.0446f*rpm/800;
			if (rpm > 800) tem += 0.0193f*rpm/2800 + 0.0446f;
		}
		if (tem >= 35 && tem < 60) {
			if (knp42 && knp49) tem += 0.018f;
			if (rpm > 0 && rpm < 800) tem += 0.032f*rpm/800;
			if (rpm > 800) tem += 0.0139f*rpm/2800 + 0.032f;
		}
		if (tem >= 60 && tem < 70) {
			if (knp42 && knp49) tem += 0.0159f;
			if (rpm > 0 && rpm < 800) tem += 0.032f*rpm/800;
			if (rpm > 800) tem += 0.0139f*rpm/2800 + 0.032f;
		}
		if (tem >= 70) {
			if (rpm > 0 && rpm < 800) tem += 0.032f*rpm/800;
			if (rpm > 800) tem += 0.0139f*rpm/2800 + 0.032f;
		}
		// tm maps tem piecewise linearly onto the needle angle and stays continuous at each band
		// edge: 25 gives 0, 35 gives -3, 60 gives -10, 70 gives -20, 80 gives -36, 90 gives -58
		// and 100 gives -77. Example: tem 85 gives -36-5*2.2 = -47. At 110 or above tm keeps its
		// last value.
		if (tem < 25) tm = 0;
		if (tem >= 25 && tem < 35) tm = -(tem-25)*3/10;
		if (tem >= 35 && tem < 60) tm = -3-(tem-35)*0.28f;
		if (tem >= 60 && tem < 70) tm = -10-(tem-60);
		if (tem >= 70 && tem < 80) tm = -20-(tem-70)*1.6f;
		if (tem >= 80 && tem < 90) tm = -36-(tem-80)*2.2f;
		if (tem >= 90 && tem < 100) tm = -58-(tem-90)*1.9f;
		if (tem >= 100 && tem < 110) tm = -77-(tem-100)*1.3f;
		t8 = t9 + t1;
		}
		// The same easing as the datmas needle, applied to tm1 with tm as its target.
		if (knp49) {
			if (tm < tm1) {
				if (tm-tm1 < -14) tm1 -= 7;
				else tm1 = tm;
			}
			else tm1 = tm;
		}
		else {
			if (tm1 < 0) {
				if (tm1 < -14) tm1 += 7;
				else tm1 = 0;
			}
			else tm1 = 0;
		}
		float reset1 = tm1;
		dattem.transform.localEulerAngles=new Vector3(reset1,dattem.transform.localEulerAngles.y,dattem.transform.localEulerAngles.z);
		// Capping tem1 at 90 keeps (90-tem1) in the fuel warm-up term below from going negative.
		if (tem < 90) tem1 = tem;
		else tem1 = 90;
		// lp is clamped to -0.5..0.5 and shifted into lp1 in 0..1; for example lp 0.2 gives lp1
		// 0.7.
		if (lp > 0.5f) lp1 = 0.5f;
		else if (lp <= -0.5f) lp1 = -0.5f;
		else lp1 = lp;
		lp1 += 0.5f;
		// Once every t6 seconds fuel falls by three terms: an rpm term chosen by rpm band, the
		// same term scaled by the raw lp, and a warm-up term lp1*(90-tem1)*3e-5/90 that vanishes
		// once tem reaches 90. Example: rpm 1000, lp 0 and tem 90 remove 1000/1500*7.105e-5*5,
		// about 2.37e-4.
		if (t7 < t1) {
		if (rpm >= 0 && rpm < 800) bak = bak-rpm/800*4.844e-5f*5-lp*(rpm/800)*4.844e-5f*5-lp1*((90-tem1)*3e-5f/90);
		if (rpm >= 800 && rpm < 1500) bak = bak-rpm/1500*7.105e-5f*5-lp*(rpm/1500)*7.105e-5f*5-lp1*((90-tem1)*3e-5f/90);
		if (rpm >= 1500 && rpm < 1700) bak = bak-rpm/1700*8.169e-5f*5-lp*(rpm/1700)*8.169e-5f*5-lp1*((90-tem1)*3e-5f/90);
		if (rpm >= 1700 && rpm < 1900) bak = bak-rpm/1900*9.041e-5f*5-lp*(rpm/1900)*9.041e-5f*5-lp1*((90-tem1)*3e-5f/90);
		if (rpm >= 1900 && rpm < 2100) bak = bak-rpm/2100*0.00010011f*5-lp*(rpm/2100)*0.00010011f*5-lp1*((90-tem1)*3e-5f/90);
		if (rpm >= 2100 && rpm < 2300) bak = bak-rpm/2300*0.00010336f*5-lp*(rpm/2300)*0.00010336f*5-lp1*((90-tem1)*3e-5f/90);
		if (rpm >= 2300 && rpm < 2400) bak = bak-rpm/2400*0.00010981f*5-lp*(rpm/2400)*0.00010981f*5-lp1*((90-tem1)*3e-5f/90);
		if (rpm >= 2400) bak = bak-rpm/4300*0.00022608f*5-lp*(rpm/4300)*0.00022608f*5-lp1*((90-tem1)*3e-5f/90);
		t7 = t6 + t1;
		}
		// bk chases -(85*bak/300), so bak 300 maps to -85 and 150 to -42.5. With knp49 the needle
		// steps 7 per frame while it sits more than 14 above the target, and otherwise snaps.
		// Without knp49 it returns to 0 by 7 per frame and is never left positive.
		if (knp49) {
			if (bk <= -(85*bak/300)) bk = -(85*bak/300);
			else {
				if (bk+85*bak/300 > 14) bk -= 7;
				else bk = -(85*bak/300);
			}
		}
		else {
			if (bk < 0) {
				if (bk < -14) bk += 7;
				else bk = 0;
			}
			if (bk > 0) bk = 0;
		}
		float dum = bk;
		dattop.transform.localEulerAngles=new Vector3(dum,dattop.transform.localEulerAngles.y,dattop.transform.localEulerAngles.z);
		// velo feeds the odometer, the steering return, knop2.vo and the gear and light checks
		// further down.
		velo = drt.GetComponent<Drivetrain>().velo;
		lo = drt.GetComponent<Drivetrain>().lo;
		drt.GetComponent<SoundController>().lo = lo;
		drt.GetComponent<SoundController>().Povf0 = knp.GetComponent<knop2>().knp11;
		drt.GetComponent<SoundController>().Povf1 = knp.GetComponent<knop2>().knp49;
		knp47 = knp.GetComponent<knop2>().knp47;
		// adm arms a deadline t4 seconds ahead. When it passes, adom advances by 0.696*velo and
		// adm is cleared so the next frame re-arms it, which gives one step per t4 interval.
		if (!adm) {t5=t1+t4;adm = true;}
		if (t5 < t1) {
			adom += 0.696f*velo;
			adm = false;
		}
		// The wrap point 552 times 0.652 is about 360, so adom01 completes one revolution per
		// wrap.
		if (adom > 552) adom = 0;
		float turn = -adom*0.652f;
		adom01.transform.localEulerAngles=new Vector3(adom01.transform.localEulerAngles.x,adom01.transform.localEulerAngles.y,turn);
		// This is a carry chain. The z angle reads back in 0..360, so adom01 enters the (0,36)
		// window near the end of each revolution. On entry adomz1 is set 36 below adom1's current
		// angle, and adom1 then follows adom01 down, ending one tenth of a turn lower. Outside the
		// window adom1 is held at adomz1. Each following wheel repeats this with the wheel before
		// it.
		if (adom01.transform.localEulerAngles.z < 36 && adom01.transform.localEulerAngles.z > 0) {
			if (!adomf1) {adomz1=adom1.transform.localEulerAngles.z-36;adomf1 = true;}
			float turn2 = adomz1+adom01.transform.localEulerAngles.z;
			adom1.transform.localEulerAngles=new Vector3(adom1.transform.localEulerAngles.x,adom1.transform.localEulerAngles.y,turn2);
		}
		else {
			adomf1 = false;
			float turn2 = adomz1;
			adom1.transform.localEulerAngles=new Vector3(adom1.transform.localEulerAngles.x,adom1.transform.localEulerAngles.y,turn2);
		}
		if (adom1.transform.localEulerAngles.z < 36 && adom1.transform.localEulerAngles.z > 0) {
			if (!adomf10) {adomz10=adom10.transform.localEulerAngles.z-36;adomf10 = true;}
			float turn3 = adomz10+adom1.transform.localEulerAngles.z;
			adom10.transform.localEulerAngles=new Vector3(adom10.transform.localEulerAngles.x,adom10.transform.localEulerAngles.y,turn3);
		}
		else {
			adomf10 = false;
			float turn2 = adomz10;
			adom10.transform.localEulerAngles=new Vector3(adom10.transform.localEulerAngles.x,adom10.transform.localEulerAngles.y,turn2);
		}
		if (adom10.transform.localEulerAngles.z < 36 && adom10.transform.localEulerAngles.z > 0) {
			if (!adomf100) {adomz100=adom100.transform.localEulerAngles.z-36;adomf100 = true;}
			float turn4 = adomz100+adom10.transform.localEulerAngles.z;
			adom100.transform.localEulerAngles=new Vector3(adom100.transform.localEulerAngles.x,adom100.transform.localEulerAngles.y,turn4);
		}
		else {
			adomf100 = false;
			float turn2 = adomz100;
			adom100.transform.localEulerAngles=new Vector3(adom100.transform.localEulerAngles.x,adom100.transform.localEulerAngles.y,turn2);
		}
		if (adom100.transform.localEulerAngles.z < 36 && adom100.transform.localEulerAngles.z > 0) {
			if (!adomf1000) {adomz1000=adom1000.transform.localEulerAngles.z-36;adomf1000 = true;}
			float turn5 = adomz1000+adom100.transform.localEulerAngles.z;
			adom1000.transform.localEulerAngles=new Vector3(adom1000.transform.localEulerAngles.x,adom1000.transform.localEulerAngles.y,turn5);
		}
		else {
			adomf1000 = false;
			float turn2 = adomz1000;
			adom1000.transform.localEulerAngles=new Vector3(adom1000.transform.localEulerAngles.x,adom1000.transform.localEulerAngles.y,turn2);
		}
		if (adom1000.transform.localEulerAngles.z < 36 && adom1000.transform.localEulerAngles.z > 0) {
			if (!adomf10000) {adomz10000=adom10000.transform.localEulerAngles.z-36;adomf10000 = true;}
			float turn6 = adomz10000+adom1000.transform.localEulerAngles.z;
			adom10000.transform.localEulerAngles=new Vector3(adom10000.transform.localEulerAngles.x,adom10000.transform.localEulerAngles.y,turn6);
		}
		else {
			adomf10000 = false;
			float turn2 = adomz10000;
			adom10000.transform.localEulerAngles=new Vector3(adom10000.transform.localEulerAngles.x,adom10000.transform.localEulerAngles.y,turn2);
		}
		if (adom10000.transform.localEulerAngles.z < 36 && adom10000.transform.localEulerAngles.z > 0) {
			if (!adomf100000) {adomz100000=adom100000.transform.localEulerAngles.z-36;adomf100000 = true;}
			float turn7 = adomz100000+adom10000.transform.localEulerAngles.z;
			adom100000.transform.localEulerAngles=new Vector3(adom100000.transform.localEulerAngles.x,adom100000.transform.localEulerAngles.y,turn7);
		}
		else {
			adomf100000 = false;
			float turn2 = adomz100000;
			adom100000.transform.localEulerAngles=new Vector3(adom100000.transform.localEulerAngles.x,adom100000.transform.localEulerAngles.y,turn2);
		}
		// re2 is computed at the end of Update, so Drivetrain.ko receives the previous frame's
		// value here.
		drt.GetComponent<Drivetrain>().ko = re2;
		gar = knp.GetComponent<knop2>().ga;
		knp44 = knp.GetComponent<knop2>().knp44;
		knp45 = knp.GetComponent<knop2>().knp45;
		// go and po are written only while knp49 is set; otherwise Drivetrain keeps the values
		// last written.
		if (knp49) drt.GetComponent<Drivetrain>().go = knp44;
		if (knp49) drt.GetComponent<Drivetrain>().po = knp45;
		knp.GetComponent<knop2>().vo = velo;
		// gar comes from knop2.ga, while knop2.gar receives perd from the OnGUI gear buttons.
		drt.GetComponent<Drivetrain>().gar = gar;
		knp.GetComponent<knop2>().gar = perd;
		knp.GetComponent<knop2>().rpm = drt.GetComponent<Drivetrain>().rpm;
		drt.GetComponent<Drivetrain>().xo = xo;
		// All four wheels get the same steering value xo.
		fl.GetComponent<Wheel>().steering = xo;
		fr.GetComponent<Wheel>().steering = xo;
		rl.GetComponent<Wheel>().steering = xo;
		rr.GetComponent<Wheel>().steering = xo;	
		vrem = vr.GetComponent<GameTime>().timeInHours;
		knp23 = knp.GetComponent<knop2>().knp23;
		knp24 = knp.GetComponent<knop2>().knp24;
		// In blinker mode (knp23 for one side, knp24 for the other), xo1 records the steering
		// position, and steering back past the next threshold (±0.5, ±0.01) clears that side's flag
		// (knp23 or knp24) in knop2.
		// knp25 remembers that the start position has already been taken.
		if (knp23) {
			if (!knp25) {xo1 = xo; knp25 = true;}
			if (xo1 >= 0.5f && xo < 0.5f) xo1 = xo;
			if (xo1 < 0.5f && xo1 >= 0.01f) {
				if (xo < 0.01f) xo1 = xo;
				if (xo >= 0.5f) {knp.GetComponent<knop2>().knp23 = false;knp.GetComponent<knop2>().knp25 = true;}
			}
			if (xo1 < 0.01f && xo1 >= -0.01f) {
				if (xo < -0.01f) xo1 = xo;
				if (xo >= 0.01f) {knp.GetComponent<knop2>().knp23 = false;knp.GetComponent<knop2>().knp25 = true;}
			}
			if (xo1 < -0.01f && xo1 >= -0.5f) {
				if (xo < -0.5f) xo1 = xo;
				if (xo >= -0.01f) {knp.GetComponent<knop2>().knp23 = false;knp.GetComponent<knop2>().knp25 = true;}
			}
			if (xo1 < -0.5f && xo >= -0.5f) {knp.GetComponent<knop2>().knp23 = false;knp.GetComponent<knop2>().knp25 = true;}
		}
		else if (!knp24) knp25 = false;
		if (knp24) {
			if (!knp25) {xo1 = xo; knp25 = true;}
			if (xo1 <= -0.5f && xo > -0.5f) xo1 = xo;
			if (xo1 > -0.5f && xo1 <= -0.01f) {
				if (xo > -0.01f) xo1 = xo;
				if (xo < -0.5f) {knp.GetComponent<knop2>().knp24 = false;knp.GetComponent<knop2>().knp25 = true;}
			}
			if (xo1 > -0.01f && xo1 <= 0.01f) {
				if (xo > 0.01f) xo1 = xo;
				if (xo < -0.01f) {knp.GetComponent<knop2>().knp24 = false;knp.GetComponent<knop2>().knp25 = true;}
			}
			if (xo1 > 0.01f && xo1 <= 0.5f) {
				if (xo > 0.5f) xo1 = xo;
				if (xo < 0.01f) {knp.GetComponent<knop2>().knp24 = false;knp.GetComponent<knop2>().knp25 = true;}
			}
			if (xo1 > 0.5f && xo < 0.5f) {knp.GetComponent<knop2>().knp24 = false;knp.GetComponent<knop2>().knp25 = true;}
		}
		else if (!knp23) knp25 = false;
		// vrem1 is the fraction of the hour as degrees, and vrem2 is the 12-hour position at 30
		// degrees per hour; vrem 14.25 gives 90 and 67.5.
		vrem1 = vrem%1*360;
		vrem2 = vrem%12*30;
		float ui = vrem1;
		cm.transform.localEulerAngles = new Vector3(ui,cm.transform.localEulerAngles.y,cm.transform.localEulerAngles.z);
		// For angles in (90,270) y and z are written as 180, otherwise 0. They are chosen from
		// vrem1 itself rather than read back, since a transform's Euler readout can differ from
		// the value written.
		if (vrem1 > 90 && vrem1 < 270) {
			int uio = 180;
			cm.transform.localEulerAngles = new Vector3(cm.transform.localEulerAngles.x,uio,cm.transform.localEulerAngles.z);
		}
		else {
			int uio = 0;
			cm.transform.localEulerAngles = new Vector3(cm.transform.localEulerAngles.x,uio,cm.transform.localEulerAngles.z);
		}
		if (vrem1 > 90 && vrem1 < 270) {
			int uio = 180;
			cm.transform.localEulerAngles = new Vector3(cm.transform.localEulerAngles.x,cm.transform.localEulerAngles.y,uio);
		}
		else {
			int uio = 0;
			cm.transform.localEulerAngles = new Vector3(cm.transform.localEulerAngles.x,cm.transform.localEulerAngles.y,uio);
		}
		float yui = vrem2;
		cc.transform.localEulerAngles = new Vector3(yui,cc.transform.localEulerAngles.y,cc.transform.localEulerAngles.z);
		// The same y and z choice as for cm, driven by vrem2.
		if (vrem2 > 90 && vrem2 < 270) {
			int uio = 180;
			cc.transform.localEulerAngles = new Vector3(cc.transform.localEulerAngles.x,uio,cc.transform.localEulerAngles.z);
		}
		else {
			int uio = 0;
			cc.transform.localEulerAngles = new Vector3(cc.transform.localEulerAngles.x,uio,cc.transform.localEulerAngles.z);
		}
		if (vrem2 > 90 && vrem2 < 270) {
			int uio = 180;
			cc.transform.localEulerAngles = new Vector3(cc.transform.localEulerAngles.x,cc.transform.localEulerAngles.y,uio);
		}
		else {
			int uio = 0;
			cc.transform.localEulerAngles = new Vector3(cc.transform.localEulerAngles.x,cc.transform.localEulerAngles.y,uio);
		}
		ger = drt.GetComponent<Drivetrain>().gear;
		drt.GetComponent<SoundController>().gear = ger;
		zo = drt.GetComponent<Drivetrain>().zo;
		knp.GetComponent<knop2>().zo = zo;
		ao = drt.GetComponent<Drivetrain>().ao;
		knp.GetComponent<knop2>().knp48 = ao;
		ruch1 = knp.GetComponent<knop1>().sq1;
		re = knp.GetComponent<knop2>().knp22;
		// ruch scales sq1 by 0.01111, so 90 gives about 1, and values under 0.111 (sq1 under about
		// 10) are cut to 0.
		ruch = ruch1*0.01111f;
		if (ruch < 0.111f) ruch = 0;
		knp.GetComponent<knop2>().su = ruch;
		if (ger == 0) zad.renderer.material = gabvkl;
		else zad.renderer.material = gabvikl;
		// Holding W or S hands both pedals to the keyboard until the OnGUI overlay button is
		// clicked.
		if (Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.S)) {gazb = true;torb = true;}
		// With the keyboard in control, W raises gazn by 0.05 per frame up to 1, and releasing it
		// drops gazn by 0.1 per frame to 0. S drives torn the same way but rises by 0.1. When the
		// flag is false this block does nothing and the slider value stands.
		if (gazb) if (Input.GetKey (KeyCode.W) && gazn <= 1 && gazn >= 0) {
			if (gazn < 0.95f) gazn += 0.05f;
			else gazn = 1;
		}
		else {
			if (gazn > 0.1f) gazn -= 0.1f;
			else gazn = 0;
		}
		if (torb) if (Input.GetKey (KeyCode.S) && torn <= 1 && torn >= 0) {
			if (torn < 0.9f) torn += 0.1f;
			else torn = 1;
		}
		else {
			if (torn > 0.1f) torn -= 0.1f;
			else torn = 0;
		}
		// torn5 is how far the pedal has been pushed above its last low point; any frame where
		// torn falls resets torn1 and torn2 to torn, giving 0. Example: press to 0.6, ease to 0.3,
		// then press to 0.5, and torn5 is 0.2.
		if (!(torn < torn1)) torn1 = torn;
		else if (!torn3) {torn2 = torn1; torn3 = true;torn1 = 0;}
		if (!(torn > torn2)) {torn2 = torn;torn1=torn;torn3 = false;}
		torn5 = torn1-torn2;
		if (torn5 < 0) torn5 = 0;
		// knp50 is raised when either pressure angle davl3 or davl4 is under 7, or when either
		// suspension height is above 0.95 or 1.05.
		knp50 = false;
		if (davl3 < 7) knp50 = true;
		if (davl4 < 7) knp50 = true;
		if (podveska1 > 0.95f) knp50 = true;
		if (podveska2 > 1.05f) knp50 = true;
		knp.GetComponent<knop2>().knp50 = knp50;
		// The compressors use hysteresis: on below 7.8, off at 8.2 or above, and unchanged in
		// between. When so is set, both are forced off.
		if (so) {kompresor1 = false;kompresor2 = false;}
		else {
			if (davl1 < 7.8f) kompresor1 = true;
			if (davl2 < 7.8f) kompresor2 = true;
			if (davl1 >= 8.2f) kompresor1 = false;
			if (davl2 >= 8.2f) kompresor2 = false;
		}
		// Reaching 8.2 raises sbros, and the next frame takes 0.19 off and clears it, so the drop
		// lands one frame later.
		if (sbros1) {davl1 -= 0.19f;sbros1 = false;}
		if (sbros2) {davl2 -= 0.19f;sbros2 = false;}
		if (davl1 >= 8.2f) sbros1 = true;
		if (davl2 >= 8.2f) sbros2 = true;
		// A valve stays open while its circuit is above 8 and its height is above 0.9 (front) or 1
		// (rear). It lowers the height each frame by 0.001 at rpm 800, up to 0.0017488 at rpm
		// 2800, and bleeds a little pressure.
		if (davl1 > 8 && podveska1 > 0.9f) klapan1 = true; else klapan1 = false;
		if (davl2 > 8 && podveska2 > 1) klapan2 = true; else klapan2 = false;
		if (klapan1) {podveska1 -= 0.001f+0.0007488f*((rpm-800)/2000);davl1 -= 6.1728e-05f;}
		if (klapan2) {podveska2 -= 0.001f+0.0007488f*((rpm-800)/2000);davl2 -= 6.1728e-05f;}
		// Every t11 seconds a running compressor adds 0.02549 plus a share of (rpm-800)/2000, for
		// example about 0.035 at rpm 1800, and each positive circuit leaks 6.1728e-05.
		if (t10 < t1) {
		if (kompresor1) davl1 += 0.02549f+0.0190875f*((rpm-800)/2000); 
		if (kompresor2) davl2 += 0.02549f+0.0190875f*((rpm-800)/2000); 
		if (davl1 > 0) davl1 -= 6.1728e-05f;
		if (davl2 > 0) davl2 -= 6.1728e-05f;
		t10 = t1 + t11;
		}	
		// torn6 remembers the last positive torn5, and clearing davl9 and davl10 re-arms the
		// one-time loss taken on release.
		if (!(torn5 <= 0)) {
			torn6 = torn5; 
			davl9 = false;
			davl10 = false;
		}
		// The compressor also starts if the pressure minus the current brake loss would fall under
		// 7.8.
		if (davl1-davl1*0.025f*torn5 < 7.8f) kompresor1 = true;
		if (davl2-davl2*0.025f*torn5 < 7.8f) kompresor2 = true;
		// When torn5 returns to 0, each circuit loses 2.5% times torn6 once; davl1 8 with torn6
		// 0.6 loses 0.12.
		if (torn5 == 0 && torn6 != 0 && davl9 == false) {davl1 -= davl1*0.025f*torn6;davl9 = true;}
		if (torn5 == 0 && torn6 != 0 && davl10 == false) {davl2 -= davl2*0.025f*torn6;davl10 = true;}
		// The needle angle is 27.125 per pressure unit plus 7, reduced by 2.5% times torn5 while
		// braking. Example: davl1 8 gives 224, or 221.76 with torn5 0.4.
		if (torn5 > 0) davl3 = davl1*27.125f+7-(davl1*27.125f+7)*0.025f*torn5;
		else davl3 = davl1*27.125f+7;
		if (torn5 > 0) davl4 = davl2*27.125f+7-(davl2*27.125f+7)*0.025f*torn5;
		else davl4 = davl2*27.125f+7;
		// Front wheels take podveska1 as their local y and rear wheels take podveska2.
		float lol = podveska1;
		kolesoperlevo.transform.localPosition = new Vector3(kolesoperlevo.transform.localPosition.x,lol,kolesoperlevo.transform.localPosition.z);
		float lol1 = podveska1;
		kolesoperprav.transform.localPosition = new Vector3(kolesoperprav.transform.localPosition.x,lol1,kolesoperprav.transform.localPosition.z);
		float lol2 = podveska2;
		kolesozadlevo.transform.localPosition = new Vector3(kolesozadlevo.transform.localPosition.x,lol2,kolesozadlevo.transform.localPosition.z);
		float lol3 = podveska2;
		kolesozadprav.transform.localPosition = new Vector3(kolesozadprav.transform.localPosition.x,lol3,kolesozadprav.transform.localPosition.z);
		int lol4 = 0;
		strelkadavl1.transform.localEulerAngles = new Vector3(lol4,strelkadavl1.transform.localEulerAngles.y,strelkadavl1.transform.localEulerAngles.z);
		int lol5 = 0;
		strelkadavl1.transform.localEulerAngles = new Vector3(strelkadavl1.transform.localEulerAngles.x,lol5,strelkadavl1.transform.localEulerAngles.z);
		float lol6 = davl3;
		strelkadavl1.transform.localEulerAngles = new Vector3(strelkadavl1.transform.localEulerAngles.x,strelkadavl1.transform.localEulerAngles.y,lol6);
		int lol7 = 0;
		strelkadavl2.transform.localEulerAngles = new Vector3(lol7,strelkadavl2.transform.localEulerAngles.y,strelkadavl2.transform.localEulerAngles.z);
		int lol8 = 0;
		strelkadavl2.transform.localEulerAngles = new Vector3(strelkadavl2.transform.localEulerAngles.x,lol8,strelkadavl2.transform.localEulerAngles.z);
		float lol9 = davl4;
		strelkadavl2.transform.localEulerAngles = new Vector3(strelkadavl2.transform.localEulerAngles.x,strelkadavl2.transform.localEulerAngles.y,lol9);
		int lol10 = 0;
		strelkatorn1.transform.localEulerAngles = new Vector3(lol10,strelkatorn1.transform.localEulerAngles.y,strelkatorn1.transform.localEulerAngles.z);
		int lol11 = 0;
		strelkatorn1.transform.localEulerAngles = new Vector3(strelkatorn1.transform.localEulerAngles.x,lol11,strelkatorn1.transform.localEulerAngles.z);
		// Each brake needle shows 97.5% of its circuit's pressure angle, scaled by torn1.
		float lol12 = (davl3*0.975f)*torn1;
		strelkatorn1.transform.localEulerAngles = new Vector3(strelkatorn1.transform.localEulerAngles.x,strelkatorn1.transform.localEulerAngles.y,lol12);
		int lol13 = 0;
		strelkatorn2.transform.localEulerAngles = new Vector3(lol13,strelkatorn2.transform.localEulerAngles.y,strelkatorn2.transform.localEulerAngles.z);
		int lol14 = 0;
		strelkatorn2.transform.localEulerAngles = new Vector3(strelkatorn2.transform.localEulerAngles.x,lol14,strelkatorn2.transform.localEulerAngles.z);
		float lol15 = (davl4*0.975f)*torn1;
		strelkatorn2.transform.localEulerAngles = new Vector3(strelkatorn2.transform.localEulerAngles.x,strelkatorn2.transform.localEulerAngles.y,lol15);
		if (torn > 0.1f) torm.renderer.material = gabvkl;
		else torm.renderer.material = gabvikl;
		// velo1 is 0 below 0.5, so self-centring has no effect at very low speed.
		if (velo < 0.5f) velo1 = 0;
		else velo1 = velo;
		// A and D move xo by 0.016 per frame within -1..1. When neither key is held, or while
		// Drivetrain.so is set, xo returns toward 0 in proportion to itself and velo1; xo 0.5 at
		// velo 10 loses 0.05 per frame.
		if (drt.GetComponent<Drivetrain>().so == false) if (Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.D)) {
			if (Input.GetKey (KeyCode.A) && xo <= 1 && xo >= -1) {
				xo -= 0.016f;
				if (xo < -1) xo = -1;
				if (xo > 1) xo = 1;
			}
			if (Input.GetKey (KeyCode.D) && xo <= 1 && xo >= -1) {
				xo += 0.016f;
				if (xo < -1) xo = -1;
				if (xo > 1) xo = 1;
			}
		}
		else {
			if (xo < 0) {
				if (velo > 0.5f) xo += 0.01f*velo1*-xo;
				if (xo < -1) xo = -1;
				if (xo > 1) xo = 1;
			}
			if (xo > 0) {
				if (velo > 0.5f) xo -= 0.01f*velo1*xo;
				if (xo < -1) xo = -1;
				if (xo > 1) xo = 1;
			}
		}
		if (drt.GetComponent<Drivetrain>().velo > 17) l60m.light.enabled = true;
		else l60m.light.enabled = false;
		drt.GetComponent<Drivetrain>().vo = gazn;
		// co is 1 under knp50 or knp47. Otherwise it is the larger of torn*davl1*0.975/7.8 and
		// ruch, so torn 0.5 with davl1 8 gives 0.5.
		if (knp50) drt.GetComponent<Drivetrain>().co = 1;
		else {
			if (torn*(davl1*0.975f)/7.8f > ruch) drt.GetComponent<Drivetrain>().co = torn*(davl1*0.975f)/7.8f;
			else drt.GetComponent<Drivetrain>().co = ruch;
		}
		if (knp47) drt.GetComponent<Drivetrain>().co = 1;
		// The pedal models rotate linearly: gazn 0..1 turns gaz from 335.8028 to 301.1143 degrees,
		// and torn turns tor from 293.4737 to 274.6896.
		gazu = 335.8028f-gazn*34.6885f;
		toru = 293.4737f-torn*18.7841f;
		gaz.transform.localRotation = Quaternion.Euler (gazu,gaz.transform.localEulerAngles.y,gaz.transform.localEulerAngles.z);
		tor.transform.localRotation = Quaternion.Euler (toru,tor.transform.localEulerAngles.y,tor.transform.localEulerAngles.z);
		// With torn above 0 and rpm under 850, gear is set to 1 from gear 2 or 0, or from gear 3
		// while gar is 2.
		if (torn > 0) {
			if (drt.GetComponent<Drivetrain>().rpm < 850)
				if (drt.GetComponent<Drivetrain>().gear == 2 || 
				    drt.GetComponent<Drivetrain>().gear == 0 || 
				    drt.GetComponent<Drivetrain>().gear == 3 
				    && drt.GetComponent<Drivetrain>().gar == 2) 
					drt.GetComponent<Drivetrain>().gear = 1;
		}
		// Throttle in gear 1, with gar not 5 and no knp50, picks a gear from gar: 1 gives 2, 2
		// gives 3, 3 gives 4, 4 gives 2 and 6 gives 0. Each check tests gar, not gear, so only one
		// applies.
		if (gazn > 0 && drt.GetComponent<Drivetrain>().gar != 5 && drt.GetComponent<Drivetrain>().gear == 1 && !knp50) {
			if (drt.GetComponent<Drivetrain>().gar == 1) drt.GetComponent<Drivetrain>().gear = 2;
			if (drt.GetComponent<Drivetrain>().gar == 2) drt.GetComponent<Drivetrain>().gear = 3;
			if (drt.GetComponent<Drivetrain>().gar == 3) drt.GetComponent<Drivetrain>().gear = 4;
			if (drt.GetComponent<Drivetrain>().gar == 4) drt.GetComponent<Drivetrain>().gear = 2;
			if (drt.GetComponent<Drivetrain>().gar == 6) drt.GetComponent<Drivetrain>().gear = 0;
		}
		// Above velo 1 the same mapping, without gar 4, is applied every frame.
		if (velo > 1) {
			if (drt.GetComponent<Drivetrain>().gar == 1) drt.GetComponent<Drivetrain>().gear = 2;
			if (drt.GetComponent<Drivetrain>().gar == 2) drt.GetComponent<Drivetrain>().gear = 3;
			if (drt.GetComponent<Drivetrain>().gar == 3) drt.GetComponent<Drivetrain>().gear = 4;
			if (drt.GetComponent<Drivetrain>().gar == 6) drt.GetComponent<Drivetrain>().gear = 0;
		}
		// re2 becomes true only after re has been held for t2 seconds; re1 keeps the deadline t3
		// from being re-armed while re stays on.
		if (re) {
			if (!re1) {t3=t1+t2;re1 = true;}
		}
		else re1 = false;
		if (re && t3 < t1) re2 = true; else re2 = false;
		drt.GetComponent<SoundController>().retarderf = re2;
		drt.GetComponent<SoundController>().ruch = ruch;
		drt.GetComponent<SoundController>().torn5 = torn5;
		drt.GetComponent<SoundController>().torn6 = torn6;
		drt.GetComponent<SoundController>().davl1 = davl1;
		drt.GetComponent<SoundController>().davl2 = davl2;
	}
}
