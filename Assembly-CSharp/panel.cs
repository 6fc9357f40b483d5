/*
 * Turns presses on a vehicle control panel into a selected gear and into door animations, checked
 * once per frame in LateUpdate. Each knpbN object carries a component whose "knp" flag is read and
 * written by name through the Boo and UnityScript runtime helpers. The class consumes those flags
 * and also writes them: it clears the flags of rival buttons, and for the open-all and close-all
 * buttons it raises other buttons' flags. The state lives in ger, which is pushed into the
 * Drivetrain component of maz every frame, and in the bul flags and drt counters. Those decide
 * which button of each door pair may act and which way the door clips play. Start gives gear 4 and
 * the second button of each door pair the pressed look, the same look those buttons get after they
 * act.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Drives a vehicle control panel. Each knpN is the visible button mesh and each knpbN carries the
/// "knpb" component whose "knp" flag reports a press. Buttons 1–5 pick a gear and 6–13 open or
/// close doors in pairs. Button 14 opens all doors and 15 closes all. A button is shown pressed or
/// raised by setting its localPosition to one of two fixed points.
/// </summary>
[Serializable]
public class panel : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Object whose "Drivetrain" component has its "gar" property overwritten with ger at the end
	/// of the gear blocks on every LateUpdate, whether or not a gear button was pressed.
	/// </summary>
	public UnityEngine.GameObject maz;

	/// <summary>
	/// Fields come in pairs: knpN is only ever repositioned, and knpbN is only used to find the
	/// "knpb" component whose "knp" flag is read or written.
	/// </summary>
	public UnityEngine.GameObject knp1;

	public UnityEngine.GameObject knpb1;

	public UnityEngine.GameObject knp2;

	public UnityEngine.GameObject knpb2;

	public UnityEngine.GameObject knp3;

	public UnityEngine.GameObject knpb3;

	public UnityEngine.GameObject knp4;

	public UnityEngine.GameObject knpb4;

	public UnityEngine.GameObject knp5;

	public UnityEngine.GameObject knpb5;

	public UnityEngine.GameObject knp6;

	public UnityEngine.GameObject knpb6;

	/// <summary>
	/// Objects whose Animation components play the clips "dvm1" and "dvz1" for the knp6/knp7 pair.
	/// Both clips are always given the same speed and the same time-reset steps.
	/// </summary>
	public UnityEngine.GameObject dvrm1;

	public UnityEngine.GameObject dvrz1;

	/// <summary>
	/// Gate for the knp6/knp7 pair. While true only the knp6 block can act and it sets this to
	/// false; while false only the knp7 block can act and it sets this back to true. It is not
	/// counted in drt5, so it does not affect the open-all and close-all buttons.
	/// </summary>
	public bool bul = true;

	public UnityEngine.GameObject knp7;

	public UnityEngine.GameObject knpb7;

	/// <summary>
	/// Press counter for the knp6/knp7 pair. Its parity after the increment picks the clip
	/// direction: odd plays forward, even plays backward from the clip's end.
	/// </summary>
	public int drt1 = 1;

	public UnityEngine.GameObject knp8;

	public UnityEngine.GameObject knpb8;

	/// <summary>
	/// Objects animated with the clips "dvm2" and "dvz2" by the knp8/knp9 pair. They are handled
	/// exactly like dvrm1 and dvrz1.
	/// </summary>
	public UnityEngine.GameObject dvrm2;

	public UnityEngine.GameObject dvrz2;

	/// <summary>
	/// Gate for the knp8/knp9 pair, with the same toggle rule as bul. It is one of the three flags
	/// counted into drt5.
	/// </summary>
	public bool bul0 = true;

	public UnityEngine.GameObject knp9;

	public UnityEngine.GameObject knpb9;

	/// <summary>
	/// Press counter for the knp8/knp9 pair, with the same parity rule as drt1.
	/// </summary>
	public int drt2 = 1;

	/// <summary>
	/// Selected gear, from 1 to 5. The default 4 matches the button Start shows pressed. Each gear
	/// block fires only when its flag is set and ger differs from its number, so a flag left true
	/// does not re-run the block.
	/// </summary>
	public int ger = 4;

	public UnityEngine.GameObject knp10;

	public UnityEngine.GameObject knpb10;

	/// <summary>
	/// dvrm3/dvrz3 play "dvm3"/"dvz3" and dvrm4/dvrz4 play "dvm4"/"dvz4". All four are driven
	/// together by the knp10/knp11 pair off the single counter drt3.
	/// </summary>
	public UnityEngine.GameObject dvrm3;

	public UnityEngine.GameObject dvrz3;

	public UnityEngine.GameObject dvrm4;

	public UnityEngine.GameObject dvrz4;

	/// <summary>
	/// Gate for the knp10/knp11 pair, with the same toggle rule as bul. It is counted into drt5.
	/// </summary>
	public bool bul1 = true;

	public UnityEngine.GameObject knp11;

	public UnityEngine.GameObject knpb11;

	/// <summary>
	/// Press counter for the knp10/knp11 pair. It is a float, but it only moves by whole steps, so
	/// drt3 % 2 == 1 gives the same parity test as the int counters.
	/// </summary>
	public float drt3 = 1f;

	public UnityEngine.GameObject knp12;

	public UnityEngine.GameObject knpb12;

	/// <summary>
	/// Driven by the knp12/knp13 pair. dvrm5 and dvrm6 play clips named "dvm3" and "dvm4", while
	/// dvrz5 and dvrz6 play "dvz5" and "dvz6"; the clip names are looked up on these objects' own
	/// Animation components.
	/// </summary>
	public UnityEngine.GameObject dvrm5;

	public UnityEngine.GameObject dvrz5;

	public UnityEngine.GameObject dvrm6;

	public UnityEngine.GameObject dvrz6;

	/// <summary>
	/// Gate for the knp12/knp13 pair, with the same toggle rule as bul. It is counted into drt5.
	/// </summary>
	public bool bul2 = true;

	public UnityEngine.GameObject knp13;

	public UnityEngine.GameObject knpb13;

	/// <summary>
	/// Float press counter for the knp12/knp13 pair, with the same parity rule as drt3.
	/// </summary>
	public float drt4 = 1f;

	/// <summary>
	/// knp14 and knp15 are never shown from their own flags. Each frame their look is set from
	/// drt5: with fewer than two of bul0, bul1 and bul2 false, knp15 looks pressed; otherwise knp14
	/// does.
	/// </summary>
	public UnityEngine.GameObject knp14;

	public UnityEngine.GameObject knpb14;

	public UnityEngine.GameObject knp15;

	public UnityEngine.GameObject knpb15;

	/// <summary>
	/// Recomputed on every LateUpdate as the number of false values among bul0, bul1 and bul2, so
	/// it ranges from 0 to 3. It is kept as a field, but only that frame's value is used.
	/// </summary>
	public int drt5;

	/// <summary>
	/// Sets the starting look of the buttons. knp4 matches the default ger of 4, and knp7, knp9,
	/// knp11 and knp13 are the buttons that act when their gate is false, even though every gate
	/// starts true.
	/// </summary>
	public virtual void Start()
	{
		// localPosition hands back a copy of the vector, so each axis is changed on the copy and
		// written back. After the three writes the button sits exactly on the fixed pressed point.
		UnityEngine.Vector3 position = knp4.transform.localPosition;
		position.x = 0.0001669214f;
		knp4.transform.localPosition = position;
		position = knp4.transform.localPosition;
		position.y = 0.1751635f;
		knp4.transform.localPosition = position;
		position = knp4.transform.localPosition;
		position.z = -0.08707872f;
		knp4.transform.localPosition = position;
		position = knp7.transform.localPosition;
		position.x = 0.0001669214f;
		knp7.transform.localPosition = position;
		position = knp7.transform.localPosition;
		position.y = 0.1751635f;
		knp7.transform.localPosition = position;
		position = knp7.transform.localPosition;
		position.z = -0.08707872f;
		knp7.transform.localPosition = position;
		// knp8 and knp9 use their own pair of fixed points, not the one shared by the other
		// buttons. This is that pair's pressed point, the same one the knp9 block uses.
		position = knp9.transform.localPosition;
		position.x = 0.001159593f;
		knp9.transform.localPosition = position;
		position = knp9.transform.localPosition;
		position.y = 0.176392f;
		knp9.transform.localPosition = position;
		position = knp9.transform.localPosition;
		position.z = -0.08336477f;
		knp9.transform.localPosition = position;
		position = knp11.transform.localPosition;
		position.x = 0.0001669214f;
		knp11.transform.localPosition = position;
		position = knp11.transform.localPosition;
		position.y = 0.1751635f;
		knp11.transform.localPosition = position;
		position = knp11.transform.localPosition;
		position.z = -0.08707872f;
		knp11.transform.localPosition = position;
		position = knp13.transform.localPosition;
		position.x = 0.0001669214f;
		knp13.transform.localPosition = position;
		position = knp13.transform.localPosition;
		position.y = 0.1751635f;
		knp13.transform.localPosition = position;
		position = knp13.transform.localPosition;
		position.z = -0.08707872f;
		knp13.transform.localPosition = position;
	}

	/// <summary>
	/// Runs after Update, so "knp" flags set by the knpb components this frame are already visible
	/// here. The blocks run in a fixed order. Flags set near the end, by open-all and close-all,
	/// are only acted on in the next LateUpdate.
	/// </summary>
	public virtual void LateUpdate()
	{
		// Reused scratch copy for every localPosition write in this method. It carries no state
		// between blocks.
		UnityEngine.Vector3 position;
		// Gear 1. When several gear flags are true in one frame, the lowest-numbered block whose
		// gear differs from ger wins, because it clears the other four flags before their blocks
		// are tested. For example, with flags 1 and 3 set and ger 4, this block sets ger to 1 and
		// clears flag 3, so the gear-3 block is skipped.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb1.GetComponent("knpb"), "knp"), true) && ger != 1)
		{
			ger = 1;
			position = knp1.transform.localPosition;
			position.x = 0.0001669214f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.y = 0.1751635f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.z = -0.08707872f;
			knp1.transform.localPosition = position;
			// Only the rival flags are cleared. This button's own flag stays true, and the ger !=
			// 1 test is what keeps the block from running again on later frames.
			RuntimeServices.SetProperty(knpb2.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb3.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb4.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb5.GetComponent("knpb"), "knp", false);
			// The four other gear buttons go back to the shared raised point, so exactly one gear
			// button looks pressed after any gear change.
			position = knp2.transform.localPosition;
			position.x = 0.0001654434f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.y = 0.1761586f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.z = -0.0870882f;
			knp2.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.x = 0.0001654434f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.y = 0.1761586f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.z = -0.0870882f;
			knp3.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.x = 0.0001654434f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.y = 0.1761586f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.z = -0.0870882f;
			knp4.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.x = 0.0001654434f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.y = 0.1761586f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.z = -0.0870882f;
			knp5.transform.localPosition = position;
		}
		// Same pattern for gear 2. It can still fire in the same frame as gear 1 only if gear 1's
		// block did not run, because a run of that block would have cleared this flag.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb2.GetComponent("knpb"), "knp"), true) && ger != 2)
		{
			ger = 2;
			position = knp2.transform.localPosition;
			position.x = 0.0001669214f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.y = 0.1751635f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.z = -0.08707872f;
			knp2.transform.localPosition = position;
			RuntimeServices.SetProperty(knpb1.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb3.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb4.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb5.GetComponent("knpb"), "knp", false);
			position = knp1.transform.localPosition;
			position.x = 0.0001654434f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.y = 0.1761586f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.z = -0.0870882f;
			knp1.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.x = 0.0001654434f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.y = 0.1761586f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.z = -0.0870882f;
			knp3.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.x = 0.0001654434f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.y = 0.1761586f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.z = -0.0870882f;
			knp4.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.x = 0.0001654434f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.y = 0.1761586f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.z = -0.0870882f;
			knp5.transform.localPosition = position;
		}
		// Gear 3 follows the same pattern, with gear 3's own flag left set and the other four
		// cleared.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb3.GetComponent("knpb"), "knp"), true) && ger != 3)
		{
			ger = 3;
			position = knp3.transform.localPosition;
			position.x = 0.0001669214f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.y = 0.1751635f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.z = -0.08707872f;
			knp3.transform.localPosition = position;
			RuntimeServices.SetProperty(knpb1.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb2.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb4.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb5.GetComponent("knpb"), "knp", false);
			position = knp1.transform.localPosition;
			position.x = 0.0001654434f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.y = 0.1761586f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.z = -0.0870882f;
			knp1.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.x = 0.0001654434f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.y = 0.1761586f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.z = -0.0870882f;
			knp2.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.x = 0.0001654434f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.y = 0.1761586f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.z = -0.0870882f;
			knp4.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.x = 0.0001654434f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.y = 0.1761586f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.z = -0.0870882f;
			knp5.transform.localPosition = position;
		}
		// Gear 4 follows the same pattern. It matches the default ger, so it does nothing until
		// another gear has been chosen.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb4.GetComponent("knpb"), "knp"), true) && ger != 4)
		{
			ger = 4;
			position = knp4.transform.localPosition;
			position.x = 0.0001669214f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.y = 0.1751635f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.z = -0.08707872f;
			knp4.transform.localPosition = position;
			RuntimeServices.SetProperty(knpb1.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb2.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb3.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb5.GetComponent("knpb"), "knp", false);
			position = knp1.transform.localPosition;
			position.x = 0.0001654434f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.y = 0.1761586f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.z = -0.0870882f;
			knp1.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.x = 0.0001654434f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.y = 0.1761586f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.z = -0.0870882f;
			knp2.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.x = 0.0001654434f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.y = 0.1761586f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.z = -0.0870882f;
			knp3.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.x = 0.0001654434f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.y = 0.1761586f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.z = -0.0870882f;
			knp5.transform.localPosition = position;
		}
		// Gear 5 follows the same pattern. It is the last block that can change ger before the
		// value is sent to the drivetrain.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb5.GetComponent("knpb"), "knp"), true) && ger != 5)
		{
			ger = 5;
			position = knp5.transform.localPosition;
			position.x = 0.0001669214f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.y = 0.1751635f;
			knp5.transform.localPosition = position;
			position = knp5.transform.localPosition;
			position.z = -0.08707872f;
			knp5.transform.localPosition = position;
			RuntimeServices.SetProperty(knpb1.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb2.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb3.GetComponent("knpb"), "knp", false);
			RuntimeServices.SetProperty(knpb4.GetComponent("knpb"), "knp", false);
			position = knp1.transform.localPosition;
			position.x = 0.0001654434f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.y = 0.1761586f;
			knp1.transform.localPosition = position;
			position = knp1.transform.localPosition;
			position.z = -0.0870882f;
			knp1.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.x = 0.0001654434f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.y = 0.1761586f;
			knp2.transform.localPosition = position;
			position = knp2.transform.localPosition;
			position.z = -0.0870882f;
			knp2.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.x = 0.0001654434f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.y = 0.1761586f;
			knp3.transform.localPosition = position;
			position = knp3.transform.localPosition;
			position.z = -0.0870882f;
			knp3.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.x = 0.0001654434f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.y = 0.1761586f;
			knp4.transform.localPosition = position;
			position = knp4.transform.localPosition;
			position.z = -0.0870882f;
			knp4.transform.localPosition = position;
		}
		// Sends the gear by property name every frame, so the drivetrain's "gar" is held at ger
		// even if something else changes it between frames.
		RuntimeServices.SetProperty(maz.GetComponent("Drivetrain"), "gar", ger);
		// First button of the dvrm1 pair. It needs its flag set and bul true. It flips bul to
		// false and clears the knpb7 flag, so a press of knp7 queued in the same frame cannot undo
		// this one.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb6.GetComponent("knpb"), "knp"), true) && bul)
		{
			position = knp6.transform.localPosition;
			position.x = 0.0001669214f;
			knp6.transform.localPosition = position;
			position = knp6.transform.localPosition;
			position.y = 0.1751635f;
			knp6.transform.localPosition = position;
			position = knp6.transform.localPosition;
			position.z = -0.08707872f;
			knp6.transform.localPosition = position;
			// Play starts or restarts both clips. The speed and time set below then pick the
			// direction and the starting point.
			dvrm1.animation.Play("dvm1");
			dvrz1.animation.Play("dvz1");
			// Worked parity with the default drt1 of 1: the first knp6 press makes it 2 (even, so
			// the clips run backward from their end), the following knp7 press makes it 3 (odd, so
			// they run forward), and so on alternately.
			drt1++;
			// When the clip state sits at time 0, is disabled, still has forward speed and drt1 is
			// not 0, its time is moved to the clip's length. This check runs before the parity
			// step below sets the speed for this press.
			if (dvrm1.animation["dvm1"].time == 0f && !dvrm1.animation["dvm1"].enabled && dvrm1.animation["dvm1"].speed == 1f && drt1 != 0)
			{
				dvrm1.animation["dvm1"].time = dvrm1.animation["dvm1"].length;
			}
			if (dvrz1.animation["dvz1"].time == 0f && !dvrz1.animation["dvz1"].enabled && dvrz1.animation["dvz1"].speed == 1f && drt1 != 0)
			{
				dvrz1.animation["dvz1"].time = dvrz1.animation["dvz1"].length;
			}
			// Forward playback keeps whatever time the clip already has. Backward playback in the
			// else branch always restarts from the clip's end.
			if (drt1 % 2 == 1)
			{
				dvrm1.animation["dvm1"].speed = 1f;
				dvrz1.animation["dvz1"].speed = 1f;
			}
			else
			{
				// Negative speed with time set to the length makes the clips run from their last
				// frame back to the first.
				dvrm1.animation["dvm1"].speed = -1f;
				dvrz1.animation["dvz1"].speed = -1f;
				dvrm1.animation["dvm1"].time = dvrm1.animation["dvm1"].length;
				dvrz1.animation["dvz1"].time = dvrz1.animation["dvz1"].length;
			}
			// From here until knp7 acts, this block is shut out and only the knp7 block can fire.
			bul = false;
			// Clearing knpb7 here drops any earlier or simultaneous knp7 press, and knp7 is shown
			// raised so that it can be pressed next.
			RuntimeServices.SetProperty(knpb7.GetComponent("knpb"), "knp", false);
			position = knp7.transform.localPosition;
			position.x = 0.0001654434f;
			knp7.transform.localPosition = position;
			position = knp7.transform.localPosition;
			position.y = 0.1761586f;
			knp7.transform.localPosition = position;
			position = knp7.transform.localPosition;
			position.z = -0.0870882f;
			knp7.transform.localPosition = position;
		}
		// Second button of the dvrm1 pair. It needs its flag set and bul false, and it repeats the
		// animation steps with the next drt1 value, so the direction alternates with each accepted
		// press.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb7.GetComponent("knpb"), "knp"), true) && !bul)
		{
			position = knp7.transform.localPosition;
			position.x = 0.0001669214f;
			knp7.transform.localPosition = position;
			position = knp7.transform.localPosition;
			position.y = 0.1751635f;
			knp7.transform.localPosition = position;
			position = knp7.transform.localPosition;
			position.z = -0.08707872f;
			knp7.transform.localPosition = position;
			position = knp6.transform.localPosition;
			position.x = 0.0001654434f;
			knp6.transform.localPosition = position;
			position = knp6.transform.localPosition;
			position.y = 0.1761586f;
			knp6.transform.localPosition = position;
			position = knp6.transform.localPosition;
			position.z = -0.0870882f;
			knp6.transform.localPosition = position;
			dvrm1.animation.Play("dvm1");
			dvrz1.animation.Play("dvz1");
			// Shares drt1 with the knp6 block, so the parity depends on the total number of
			// accepted presses of either button, not on which button was pressed.
			drt1++;
			if (dvrm1.animation["dvm1"].time == 0f && !dvrm1.animation["dvm1"].enabled && dvrm1.animation["dvm1"].speed == 1f && drt1 != 0)
			{
				dvrm1.animation["dvm1"].time = dvrm1.animation["dvm1"].length;
			}
			if (dvrz1.animation["dvz1"].time == 0f && !dvrz1.animation["dvz1"].enabled && dvrz1.animation["dvz1"].speed == 1f && drt1 != 0)
			{
				dvrz1.animation["dvz1"].time = dvrz1.animation["dvz1"].length;
			}
			if (drt1 % 2 == 1)
			{
				dvrm1.animation["dvm1"].speed = 1f;
				dvrz1.animation["dvz1"].speed = 1f;
			}
			else
			{
				dvrm1.animation["dvm1"].speed = -1f;
				dvrz1.animation["dvz1"].speed = -1f;
				dvrm1.animation["dvm1"].time = dvrm1.animation["dvm1"].length;
				dvrz1.animation["dvz1"].time = dvrz1.animation["dvz1"].length;
			}
			// Reopens the knp6 block. knp6's own flag is cleared on the next line, so a press that
			// arrived while it was shut out is dropped here and not acted on later.
			bul = true;
			RuntimeServices.SetProperty(knpb6.GetComponent("knpb"), "knp", false);
		}
		// First button of the dvrm2 pair, with the same rules as the knp6 block but using bul0 and
		// drt2, and its own pair of fixed points for the knp8 and knp9 buttons.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb8.GetComponent("knpb"), "knp"), true) && bul0)
		{
			position = knp8.transform.localPosition;
			position.x = 0.001159593f;
			knp8.transform.localPosition = position;
			position = knp8.transform.localPosition;
			position.y = 0.176392f;
			knp8.transform.localPosition = position;
			position = knp8.transform.localPosition;
			position.z = -0.08336477f;
			knp8.transform.localPosition = position;
			dvrm2.animation.Play("dvm2");
			dvrz2.animation.Play("dvz2");
			drt2++;
			if (dvrm2.animation["dvm2"].time == 0f && !dvrm2.animation["dvm2"].enabled && dvrm2.animation["dvm2"].speed == 1f && drt2 != 0)
			{
				dvrm2.animation["dvm2"].time = dvrm2.animation["dvm2"].length;
			}
			if (dvrz2.animation["dvz2"].time == 0f && !dvrz2.animation["dvz2"].enabled && dvrz2.animation["dvz2"].speed == 1f && drt2 != 0)
			{
				dvrz2.animation["dvz2"].time = dvrz2.animation["dvz2"].length;
			}
			if (drt2 % 2 == 1)
			{
				dvrm2.animation["dvm2"].speed = 1f;
				dvrz2.animation["dvz2"].speed = 1f;
			}
			else
			{
				dvrm2.animation["dvm2"].speed = -1f;
				dvrz2.animation["dvz2"].speed = -1f;
				dvrm2.animation["dvm2"].time = dvrm2.animation["dvm2"].length;
				dvrz2.animation["dvz2"].time = dvrz2.animation["dvz2"].length;
			}
			bul0 = false;
			// Like knpb7 above, the partner's flag is cleared so a simultaneous knp9 press is
			// dropped, and knp9 is moved to its raised point.
			RuntimeServices.SetProperty(knpb9.GetComponent("knpb"), "knp", false);
			position = knp9.transform.localPosition;
			position.x = 0.001158115f;
			knp9.transform.localPosition = position;
			position = knp9.transform.localPosition;
			position.y = 0.1772419f;
			knp9.transform.localPosition = position;
			position = knp9.transform.localPosition;
			position.z = -0.08335629f;
			knp9.transform.localPosition = position;
		}
		// Second button of the dvrm2 pair. It acts when bul0 is false, also when its flag was set
		// by the close-all block on an earlier frame.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb9.GetComponent("knpb"), "knp"), true) && !bul0)
		{
			position = knp9.transform.localPosition;
			position.x = 0.001159593f;
			knp9.transform.localPosition = position;
			position = knp9.transform.localPosition;
			position.y = 0.176392f;
			knp9.transform.localPosition = position;
			position = knp9.transform.localPosition;
			position.z = -0.08336477f;
			knp9.transform.localPosition = position;
			position = knp8.transform.localPosition;
			position.x = 0.001158115f;
			knp8.transform.localPosition = position;
			position = knp8.transform.localPosition;
			position.y = 0.1772419f;
			knp8.transform.localPosition = position;
			position = knp8.transform.localPosition;
			position.z = -0.08335629f;
			knp8.transform.localPosition = position;
			dvrm2.animation.Play("dvm2");
			dvrz2.animation.Play("dvz2");
			drt2++;
			if (dvrm2.animation["dvm2"].time == 0f && !dvrm2.animation["dvm2"].enabled && dvrm2.animation["dvm2"].speed == 1f && drt2 != 0)
			{
				dvrm2.animation["dvm2"].time = dvrm2.animation["dvm2"].length;
			}
			if (dvrz2.animation["dvz2"].time == 0f && !dvrz2.animation["dvz2"].enabled && dvrz2.animation["dvz2"].speed == 1f && drt2 != 0)
			{
				dvrz2.animation["dvz2"].time = dvrz2.animation["dvz2"].length;
			}
			if (drt2 % 2 == 1)
			{
				dvrm2.animation["dvm2"].speed = 1f;
				dvrz2.animation["dvz2"].speed = 1f;
			}
			else
			{
				dvrm2.animation["dvm2"].speed = -1f;
				dvrz2.animation["dvz2"].speed = -1f;
				dvrm2.animation["dvm2"].time = dvrm2.animation["dvm2"].length;
				dvrz2.animation["dvz2"].time = dvrz2.animation["dvz2"].length;
			}
			bul0 = true;
			// Clears the partner's flag, so a knp8 press that arrived while bul0 was false does
			// not fire once bul0 becomes true.
			RuntimeServices.SetProperty(knpb8.GetComponent("knpb"), "knp", false);
		}
		// First button of the double pair, driving four clips off drt3. Unlike the pairs above, it
		// clears its own flag at the end and leaves knpb11 alone.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb10.GetComponent("knpb"), "knp"), true) && bul1)
		{
			position = knp10.transform.localPosition;
			position.x = 0.0001669214f;
			knp10.transform.localPosition = position;
			position = knp10.transform.localPosition;
			position.y = 0.1751635f;
			knp10.transform.localPosition = position;
			position = knp10.transform.localPosition;
			position.z = -0.08707872f;
			knp10.transform.localPosition = position;
			// The partner button is raised here at the start of the block, not at the end as in
			// the knp6 and knp8 blocks.
			position = knp11.transform.localPosition;
			position.x = 0.0001654434f;
			knp11.transform.localPosition = position;
			position = knp11.transform.localPosition;
			position.y = 0.1761586f;
			knp11.transform.localPosition = position;
			position = knp11.transform.localPosition;
			position.z = -0.0870882f;
			knp11.transform.localPosition = position;
			// All four clips are started together, and both sets use the same drt3 value, so they
			// always run in the same direction.
			dvrm3.animation.Play("dvm3");
			dvrz3.animation.Play("dvz3");
			dvrm4.animation.Play("dvm4");
			dvrz4.animation.Play("dvz4");
			// With the default drt3 of 1, the first accepted press gives 2, so the clips run
			// backward from their end; the next gives 3, so they run forward.
			drt3 += 1;
			if (dvrm3.animation["dvm3"].time == 0f && !dvrm3.animation["dvm3"].enabled && dvrm3.animation["dvm3"].speed == 1f && drt3 != 0)
			{
				dvrm3.animation["dvm3"].time = dvrm3.animation["dvm3"].length;
			}
			if (dvrz3.animation["dvz3"].time == 0f && !dvrz3.animation["dvz3"].enabled && dvrz3.animation["dvz3"].speed == 1f && drt3 != 0)
			{
				dvrz3.animation["dvz3"].time = dvrz3.animation["dvz3"].length;
			}
			if (drt3 % 2 == 1)
			{
				dvrm3.animation["dvm3"].speed = 1f;
				dvrz3.animation["dvz3"].speed = 1f;
			}
			else
			{
				dvrm3.animation["dvm3"].speed = -1f;
				dvrz3.animation["dvz3"].speed = -1f;
				dvrm3.animation["dvm3"].time = dvrm3.animation["dvm3"].length;
				dvrz3.animation["dvz3"].time = dvrz3.animation["dvz3"].length;
			}
			// Second set of doors, given the same time reset and parity steps as the first set,
			// keyed to the same drt3.
			if (dvrm4.animation["dvm4"].time == 0f && !dvrm4.animation["dvm4"].enabled && dvrm4.animation["dvm4"].speed == 1f && drt3 != 0)
			{
				dvrm4.animation["dvm4"].time = dvrm4.animation["dvm4"].length;
			}
			if (dvrz4.animation["dvz4"].time == 0f && !dvrz4.animation["dvz4"].enabled && dvrz4.animation["dvz4"].speed == 1f && drt3 != 0)
			{
				dvrz4.animation["dvz4"].time = dvrz4.animation["dvz4"].length;
			}
			if (drt3 % 2 == 1)
			{
				dvrm4.animation["dvm4"].speed = 1f;
				dvrz4.animation["dvz4"].speed = 1f;
			}
			else
			{
				dvrm4.animation["dvm4"].speed = -1f;
				dvrz4.animation["dvz4"].speed = -1f;
				dvrm4.animation["dvm4"].time = dvrm4.animation["dvm4"].length;
				dvrz4.animation["dvz4"].time = dvrz4.animation["dvz4"].length;
			}
			// The flag is cleared and bul1 turns false. If knpb11 was also set this frame, the
			// knp11 block just below fires right away and reverses the clips in the same
			// LateUpdate.
			RuntimeServices.SetProperty(knpb10.GetComponent("knpb"), "knp", false);
			bul1 = false;
		}
		// Second button of the double pair. It runs when bul1 is false, which includes the case
		// where the knp10 block set it false earlier in this same call.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb11.GetComponent("knpb"), "knp"), true) && !bul1)
		{
			position = knp11.transform.localPosition;
			position.x = 0.0001669214f;
			knp11.transform.localPosition = position;
			position = knp11.transform.localPosition;
			position.y = 0.1751635f;
			knp11.transform.localPosition = position;
			position = knp11.transform.localPosition;
			position.z = -0.08707872f;
			knp11.transform.localPosition = position;
			position = knp10.transform.localPosition;
			position.x = 0.0001654434f;
			knp10.transform.localPosition = position;
			position = knp10.transform.localPosition;
			position.y = 0.1761586f;
			knp10.transform.localPosition = position;
			position = knp10.transform.localPosition;
			position.z = -0.0870882f;
			knp10.transform.localPosition = position;
			dvrm3.animation.Play("dvm3");
			dvrz3.animation.Play("dvz3");
			dvrm4.animation.Play("dvm4");
			dvrz4.animation.Play("dvz4");
			drt3 += 1;
			if (dvrm3.animation["dvm3"].time == 0f && !dvrm3.animation["dvm3"].enabled && dvrm3.animation["dvm3"].speed == 1f && drt3 != 0)
			{
				dvrm3.animation["dvm3"].time = dvrm3.animation["dvm3"].length;
			}
			if (dvrz3.animation["dvz3"].time == 0f && !dvrz3.animation["dvz3"].enabled && dvrz3.animation["dvz3"].speed == 1f && drt3 != 0)
			{
				dvrz3.animation["dvz3"].time = dvrz3.animation["dvz3"].length;
			}
			if (drt3 % 2 == 1)
			{
				dvrm3.animation["dvm3"].speed = 1f;
				dvrz3.animation["dvz3"].speed = 1f;
			}
			else
			{
				dvrm3.animation["dvm3"].speed = -1f;
				dvrz3.animation["dvz3"].speed = -1f;
				dvrm3.animation["dvm3"].time = dvrm3.animation["dvm3"].length;
				dvrz3.animation["dvz3"].time = dvrz3.animation["dvz3"].length;
			}
			if (dvrm4.animation["dvm4"].time == 0f && !dvrm4.animation["dvm4"].enabled && dvrm4.animation["dvm4"].speed == 1f && drt3 != 0)
			{
				dvrm4.animation["dvm4"].time = dvrm4.animation["dvm4"].length;
			}
			if (dvrz4.animation["dvz4"].time == 0f && !dvrz4.animation["dvz4"].enabled && dvrz4.animation["dvz4"].speed == 1f && drt3 != 0)
			{
				dvrz4.animation["dvz4"].time = dvrz4.animation["dvz4"].length;
			}
			if (drt3 % 2 == 1)
			{
				dvrm4.animation["dvm4"].speed = 1f;
				dvrz4.animation["dvz4"].speed = 1f;
			}
			else
			{
				dvrm4.animation["dvm4"].speed = -1f;
				dvrz4.animation["dvz4"].speed = -1f;
				dvrm4.animation["dvm4"].time = dvrm4.animation["dvm4"].length;
				dvrz4.animation["dvz4"].time = dvrz4.animation["dvz4"].length;
			}
			// Clears this button's own flag and reopens the knp10 block. A queued knp10 press is
			// therefore acted on next frame, not dropped.
			RuntimeServices.SetProperty(knpb11.GetComponent("knpb"), "knp", false);
			bul1 = true;
		}
		// First button of the second double pair, with the same structure as the knp10 block but
		// using bul2 and drt4 and the dvrm5, dvrz5, dvrm6 and dvrz6 objects.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb12.GetComponent("knpb"), "knp"), true) && bul2)
		{
			position = knp12.transform.localPosition;
			position.x = 0.0001669214f;
			knp12.transform.localPosition = position;
			position = knp12.transform.localPosition;
			position.y = 0.1751635f;
			knp12.transform.localPosition = position;
			position = knp12.transform.localPosition;
			position.z = -0.08707872f;
			knp12.transform.localPosition = position;
			position = knp13.transform.localPosition;
			position.x = 0.0001654434f;
			knp13.transform.localPosition = position;
			position = knp13.transform.localPosition;
			position.y = 0.1761586f;
			knp13.transform.localPosition = position;
			position = knp13.transform.localPosition;
			position.z = -0.0870882f;
			knp13.transform.localPosition = position;
			// The clip names here are the ones these objects' Animation components are asked for.
			// Every later index on dvrm5 and dvrm6 uses the same names.
			dvrm5.animation.Play("dvm3");
			dvrz5.animation.Play("dvz5");
			dvrm6.animation.Play("dvm4");
			dvrz6.animation.Play("dvz6");
			drt4 += 1;
			if (dvrm5.animation["dvm3"].time == 0f && !dvrm5.animation["dvm3"].enabled && dvrm5.animation["dvm3"].speed == 1f && drt4 != 0)
			{
				dvrm5.animation["dvm3"].time = dvrm5.animation["dvm3"].length;
			}
			if (dvrz5.animation["dvz5"].time == 0f && !dvrz5.animation["dvz5"].enabled && dvrz5.animation["dvz5"].speed == 1f && drt4 != 0)
			{
				dvrz5.animation["dvz5"].time = dvrz5.animation["dvz5"].length;
			}
			if (drt4 % 2 == 1)
			{
				dvrm5.animation["dvm3"].speed = 1f;
				dvrz5.animation["dvz5"].speed = 1f;
			}
			else
			{
				dvrm5.animation["dvm3"].speed = -1f;
				dvrz5.animation["dvz5"].speed = -1f;
				dvrm5.animation["dvm3"].time = dvrm5.animation["dvm3"].length;
				dvrz5.animation["dvz5"].time = dvrz5.animation["dvz5"].length;
			}
			if (dvrm6.animation["dvm4"].time == 0f && !dvrm6.animation["dvm4"].enabled && dvrm6.animation["dvm4"].speed == 1f && drt4 != 0)
			{
				dvrm6.animation["dvm4"].time = dvrm6.animation["dvm4"].length;
			}
			if (dvrz6.animation["dvz6"].time == 0f && !dvrz6.animation["dvz6"].enabled && dvrz6.animation["dvz6"].speed == 1f && drt4 != 0)
			{
				dvrz6.animation["dvz6"].time = dvrz6.animation["dvz6"].length;
			}
			if (drt4 % 2 == 1)
			{
				dvrm6.animation["dvm4"].speed = 1f;
				dvrz6.animation["dvz6"].speed = 1f;
			}
			else
			{
				dvrm6.animation["dvm4"].speed = -1f;
				dvrz6.animation["dvz6"].speed = -1f;
				dvrm6.animation["dvm4"].time = dvrm6.animation["dvm4"].length;
				dvrz6.animation["dvz6"].time = dvrz6.animation["dvz6"].length;
			}
			// As with knp10, clearing only its own flag lets a knp13 press from the same frame
			// fire immediately in the block below.
			RuntimeServices.SetProperty(knpb12.GetComponent("knpb"), "knp", false);
			bul2 = false;
		}
		// Second button of the second double pair. It runs when bul2 is false, including when the
		// knp13 flag was raised by close-all on an earlier frame.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb13.GetComponent("knpb"), "knp"), true) && !bul2)
		{
			position = knp13.transform.localPosition;
			position.x = 0.0001669214f;
			knp13.transform.localPosition = position;
			position = knp13.transform.localPosition;
			position.y = 0.1751635f;
			knp13.transform.localPosition = position;
			position = knp13.transform.localPosition;
			position.z = -0.08707872f;
			knp13.transform.localPosition = position;
			position = knp12.transform.localPosition;
			position.x = 0.0001654434f;
			knp12.transform.localPosition = position;
			position = knp12.transform.localPosition;
			position.y = 0.1761586f;
			knp12.transform.localPosition = position;
			position = knp12.transform.localPosition;
			position.z = -0.0870882f;
			knp12.transform.localPosition = position;
			dvrm5.animation.Play("dvm3");
			dvrz5.animation.Play("dvz5");
			dvrm6.animation.Play("dvm4");
			dvrz6.animation.Play("dvz6");
			drt4 += 1;
			if (dvrm5.animation["dvm3"].time == 0f && !dvrm5.animation["dvm3"].enabled && dvrm5.animation["dvm3"].speed == 1f && drt4 != 0)
			{
				dvrm5.animation["dvm3"].time = dvrm5.animation["dvm3"].length;
			}
			if (dvrz5.animation["dvz5"].time == 0f && !dvrz5.animation["dvz5"].enabled && dvrz5.animation["dvz5"].speed == 1f && drt4 != 0)
			{
				dvrz5.animation["dvz5"].time = dvrz5.animation["dvz5"].length;
			}
			if (drt4 % 2 == 1)
			{
				dvrm5.animation["dvm3"].speed = 1f;
				dvrz5.animation["dvz5"].speed = 1f;
			}
			else
			{
				dvrm5.animation["dvm3"].speed = -1f;
				dvrz5.animation["dvz5"].speed = -1f;
				dvrm5.animation["dvm3"].time = dvrm5.animation["dvm3"].length;
				dvrz5.animation["dvz5"].time = dvrz5.animation["dvz5"].length;
			}
			if (dvrm6.animation["dvm4"].time == 0f && !dvrm6.animation["dvm4"].enabled && dvrm6.animation["dvm4"].speed == 1f && drt4 != 0)
			{
				dvrm6.animation["dvm4"].time = dvrm6.animation["dvm4"].length;
			}
			if (dvrz6.animation["dvz6"].time == 0f && !dvrz6.animation["dvz6"].enabled && dvrz6.animation["dvz6"].speed == 1f && drt4 != 0)
			{
				dvrz6.animation["dvz6"].time = dvrz6.animation["dvz6"].length;
			}
			if (drt4 % 2 == 1)
			{
				dvrm6.animation["dvm4"].speed = 1f;
				dvrz6.animation["dvz6"].speed = 1f;
			}
			else
			{
				dvrm6.animation["dvm4"].speed = -1f;
				dvrz6.animation["dvz6"].speed = -1f;
				dvrm6.animation["dvm4"].time = dvrm6.animation["dvm4"].length;
				dvrz6.animation["dvz6"].time = dvrz6.animation["dvz6"].length;
			}
			// Reopens the knp12 block, which open-all may trigger on a later frame.
			RuntimeServices.SetProperty(knpb13.GetComponent("knpb"), "knp", false);
			bul2 = true;
		}
		// Counts how many of the three door pairs covered by open-all and close-all have their
		// gate false. For example, bul0 false, bul1 false and bul2 true give drt5 = 2.
		drt5 = 0;
		if (!bul0)
		{
			drt5++;
		}
		if (!bul1)
		{
			drt5++;
		}
		if (!bul2)
		{
			drt5++;
		}
		// With drt5 below 2, knp15 is shown pressed and knp14 raised, and only knp14 can act
		// below. With drt5 of 2 or 3 it is the other way round, so the two buttons always show
		// opposite looks.
		if (drt5 < 2)
		{
			position = knp15.transform.localPosition;
			position.x = 0.0001669214f;
			knp15.transform.localPosition = position;
			position = knp15.transform.localPosition;
			position.y = 0.1751635f;
			knp15.transform.localPosition = position;
			position = knp15.transform.localPosition;
			position.z = -0.08707872f;
			knp15.transform.localPosition = position;
			position = knp14.transform.localPosition;
			position.x = 0.0001654434f;
			knp14.transform.localPosition = position;
			position = knp14.transform.localPosition;
			position.y = 0.1761586f;
			knp14.transform.localPosition = position;
			position = knp14.transform.localPosition;
			position.z = -0.0870882f;
			knp14.transform.localPosition = position;
		}
		else
		{
			position = knp15.transform.localPosition;
			position.x = 0.0001654434f;
			knp15.transform.localPosition = position;
			position = knp15.transform.localPosition;
			position.y = 0.1761586f;
			knp15.transform.localPosition = position;
			position = knp15.transform.localPosition;
			position.z = -0.0870882f;
			knp15.transform.localPosition = position;
			position = knp14.transform.localPosition;
			position.x = 0.0001669214f;
			knp14.transform.localPosition = position;
			position = knp14.transform.localPosition;
			position.y = 0.1751635f;
			knp14.transform.localPosition = position;
			position = knp14.transform.localPosition;
			position.z = -0.08707872f;
			knp14.transform.localPosition = position;
		}
		// Open-all runs only while fewer than two gates are false. It raises the flag of each
		// first button whose gate is still true, and those blocks pick the flags up next frame.
		// With drt5 at 2 or more this block does not run and the knpb14 flag stays set until drt5
		// drops below 2.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb14.GetComponent("knpb"), "knp"), true) && drt5 < 2)
		{
			if (bul0)
			{
				RuntimeServices.SetProperty(knpb8.GetComponent("knpb"), "knp", true);
			}
			if (bul1)
			{
				RuntimeServices.SetProperty(knpb10.GetComponent("knpb"), "knp", true);
			}
			if (bul2)
			{
				RuntimeServices.SetProperty(knpb12.GetComponent("knpb"), "knp", true);
			}
			// Cleared only when the block runs, so each accepted press of knp14 raises the
			// first-button flags once.
			RuntimeServices.SetProperty(knpb14.GetComponent("knpb"), "knp", false);
		}
		// Close-all runs only when at least two gates are false. It raises the flag of each second
		// button whose gate is false. For example, with drt5 = 2 from bul0 and bul1 false, it sets
		// the knpb9 and knpb11 flags, and those pairs toggle on the next LateUpdate.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(knpb15.GetComponent("knpb"), "knp"), true) && drt5 > 1)
		{
			if (!bul0)
			{
				RuntimeServices.SetProperty(knpb9.GetComponent("knpb"), "knp", true);
			}
			if (!bul1)
			{
				RuntimeServices.SetProperty(knpb11.GetComponent("knpb"), "knp", true);
			}
			if (!bul2)
			{
				RuntimeServices.SetProperty(knpb13.GetComponent("knpb"), "knp", true);
			}
			// Cleared only when the block ran. Otherwise a knp15 press stays pending until drt5
			// reaches 2 or more.
			RuntimeServices.SetProperty(knpb15.GetComponent("knpb"), "knp", false);
		}
	}

	public virtual void Main()
	{
	}
}
