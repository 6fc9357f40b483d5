using UnityEngine;
using System.Collections.Generic;
using System;

public enum WheelPos {
	FRONT_LEFT,
	FRONT_RIGHT,
	REAR_LEFT,
	REAR_RIGHT,
}

public partial class Wheel {
	private GameObject wheelGameObject;

	private WheelCollider wheelCollider;

	public GameObject getGameObject() { return wheelGameObject; }

	public WheelCollider getCollider() { return wheelCollider; }

	public void SetWheelColliderRotation(Quaternion rotation) { wheelCollider.transform.rotation = rotation; }

	public void ApplySteerAngle(float yawAngle) { wheelCollider.steerAngle = yawAngle; }

	public void SetMotorTorque(float torque) { wheelCollider.motorTorque = torque; }

	/** static factory method to create wheel objects for the car
	 *
	 *  @param wheelPosition position of the wheel (front/rear & right/left)
	 *  @param go - A gameobject representing a wheel.(with static data about wheel)
	 *  @rb the rigid body of the car
	 *
	 *  @return the wheel object
	 */
	public static Wheel Create(WheelPos wheelPosition, GameObject go, Rigidbody rb) {
		Wheel wheelObj = new Wheel();
		wheelObj.wheelGameObject = go;

		 // gameObject to hold wheelcollider object (mesh collider for the wheel i.e., physics object)
		 GameObject wheelColliderObj = new GameObject(wheelPosition.ToString());
		 WheelCollider wheelColliderObject = wheelColliderObj.AddComponent< WheelCollider>();
		 // Adding wheelcollider to the physics object
		 wheelColliderObj.transform.SetParent(rb.transform);
		 // The collider copies the model wheel's local position, which only matches if the model
		 // wheel is a direct child of the rigidbody's object.
		 wheelColliderObj.transform.localPosition = go.transform.localPosition; //Note: Assuming that the wheels are kept at the right place in the editor
		 wheelColliderObject.transform.rotation = go.transform.rotation; //Note: Assuming that the wheels are kept at the right place in the editor

		 // Copying wheel data from 3d model wheels to Wheel Collider Physics object
		 wheelColliderObject.radius = go.GetComponentInChildren< MeshRenderer >().bounds.extents.x;
		
		 // Every wheel model must carry a WheelSettings component, or the following reads fail.
		 WheelSettings wheelSettings = go.GetComponent< WheelSettings >();
		 wheelColliderObject.suspensionDistance = wheelSettings.suspensionDistance;
		 wheelColliderObject.wheelDampingRate = wheelSettings.wheelDampingRate;
		 wheelColliderObject.forceAppPointDistance = wheelSettings.forceAppPointDistance;
		 wheelColliderObject.suspensionSpring = wheelSettings.suspensionSpring;
		 wheelColliderObject.mass = wheelSettings.mass;
		 wheelColliderObject.forwardFriction = wheelSettings.forwardFriction;
 		 wheelColliderObject.sidewaysFriction = wheelSettings.sidewaysFriction;

		
		wheelObj.wheelCollider = wheelColliderObject;
		return wheelObj;
	}
}

/** CarController class that extends monobehaviour and handles all the wheel control and  supsention phyiscs.
 *
 */
public class CarController : MonoBehaviour {
	private List<Wheel> wheels = null;

	public GameObject wheelBL; // tire mesh - back left
	public GameObject wheelBR; // tire mesh - back right
	public GameObject wheelFL; // tire mesh - front left
	public GameObject wheelFR; // tire mesh - front right


	public GameObject flashLight;
	public GameObject brakeLight;
	public GameObject gearLight;

	public bool frontLightState = false;
	public bool brakeLightState = false;
	public bool gearLightState = false;

	public float brake;
	public bool ABSTriggered;

	public bool frontWheelSteer = false;
	public bool rearWheelSteer = false;

	public float rotSpeed = 5;
	public float maxTurnAngle = 30;
	public float rearWheelMultiplier = 2.5f;
	private float motorTorque;
	private float brakeTorque;

	private Vector2 direction;

	public GameObject trailLeft;
	public GameObject trailRight;
	public GameObject dustLeft;
	public GameObject dustRight;

	/// <summary>
	/// This runs once from Awake. All four wheel objects and a Rigidbody on this object must
	/// already be assigned.
	/// </summary>
	private void InitializeWheelsPhysicsData() {
	
		// Wheel FL
		wheels = new List<Wheel>();
		wheels.Add(Wheel.Create(WheelPos.FRONT_LEFT, wheelFL,  GetComponent<Rigidbody>()));
		wheels.Add(Wheel.Create(WheelPos.FRONT_RIGHT, wheelFR, GetComponent<Rigidbody>()));
		wheels.Add(Wheel.Create(WheelPos.REAR_LEFT, wheelBL,  GetComponent<Rigidbody>()));
		wheels.Add(Wheel.Create(WheelPos.REAR_RIGHT, wheelBR,  GetComponent<Rigidbody>()));
	}

	/**	This function calls the wheel creation service to create wheel objects.
	 *
	 *
	 */
	void Awake() {
		this.InitializeWheelsPhysicsData();
	}

	/**	This function toggles the flashlight display on the car.
	 *
	 *
	 */
	void ToggleFlashLight() {
		flashLight.SetActive(frontLightState);
	}

	/**	This function toggles the brakelight display on the car.
	 *
	 */
	void ToggleBrakeLights() {
		brakeLight.SetActive(brakeLightState); // This line toggles the back light
	}

	/**	This function toggles the geaLight display on the car.
	 *
	 *
	 */
	void ToggleGearLight() {
		gearLight.SetActive(gearLightState);
	}


	/** Changes the rotation of the wheelcollider for all four wheels.
	 *	Needs to be called everytime the car makes a steer.
	 *
	 *  @inputs nothing
	 *  @outputs nothing
	 */
	void SetWheelColliderRotation() {
		Quaternion flqt;
		Quaternion frqt;
		Vector3 flPos;
		Vector3 frPos;
		Vector3 eulerAngles = Vector3.zero;
		// Indexing by the enum only works because InitializeWheelsPhysicsData adds the wheels in
		// enum order: front left, front right, rear left, rear right.
		Wheel frontLeft = wheels[(int) WheelPos.FRONT_LEFT];
		Wheel frontRight = wheels[(int) WheelPos.FRONT_RIGHT];
		Wheel rearLeft = wheels[(int) WheelPos.REAR_LEFT];
		Wheel rearRight = wheels[(int) WheelPos.REAR_RIGHT];
		frontLeft.getGameObject().transform.rotation = frontLeft.getCollider().transform.rotation * Quaternion.Euler(0, frontLeft.getCollider().steerAngle - eulerAngles.z, 0);
		frontRight.getGameObject().transform.rotation = frontRight.getCollider().transform.rotation * Quaternion.Euler(0, frontRight.getCollider().steerAngle - eulerAngles.z, 0);	
		frontLeft.getCollider().GetWorldPose(out flPos, out flqt);
		frontRight.getCollider().GetWorldPose(out frPos, out frqt);
		// The rear wheels are offset by the front-left wheel's world roll, while the front wheels
		// used the zero vector set above.
		eulerAngles = flqt.eulerAngles;
		rearLeft.getGameObject().transform.rotation = rearLeft.getCollider().transform.rotation * Quaternion.Euler(0, rearLeft.getCollider().steerAngle - eulerAngles.z, 0);
		rearRight.getGameObject().transform.rotation = rearRight.getCollider().transform.rotation * Quaternion.Euler(0, rearRight.getCollider().steerAngle - eulerAngles.z, 0);
	}

	/// <summary>
	/// Update reapplies all three light states every frame, so edits to the public flags show up
	/// without calling the toggle methods.
	/// </summary>
	void Update(){
		if (frontLightState) {
			flashLight.SetActive(true);
		} else { 
			flashLight.SetActive(false);
		}
		brakeLight.SetActive(brakeLightState);
		gearLight.SetActive(gearLightState);
	}

	/// <summary>
	/// Each physics step takes the driver's steering, throttle and brake from the Drivetrain on
	/// this object, drives the wheels with them and reports the brake and ABS state.
	/// </summary>
	void FixedUpdate() {
		Drivetrain drivetrain = GetComponent<Drivetrain>();
		direction = new Vector2(drivetrain.xo, drivetrain.vo - drivetrain.co);
		Drive();
		brake = drivetrain.co;
		ABSTriggered = drivetrain.zo;
	}

	/**	Accelaration, brake and steer control for the car.
	 *	Needs to be called continously to apply brake.
	 *
	 *  @inputs direction (x,y) direction.x to move left or right  || direction.y -> to accelarate or deaccelarate
	 *  @outputs nothing
	 */
	void Drive() {
	// Normalizing makes any non-zero input length 1, so a diagonal (1,1) becomes about (0.71,0.71)
	// and steers and accelerates less than pure left or pure forward. A zero vector stays zero and
	// falls through to the coasting branch.
	direction.Normalize();
	wheels[(int)WheelPos.FRONT_LEFT].getCollider().steerAngle = direction.x * maxTurnAngle;
	wheels[(int)WheelPos.FRONT_RIGHT].getCollider().steerAngle = direction.x * maxTurnAngle;
	// Rear wheels get the opposite sign, so full right (x = 1) puts the fronts at +30 degrees and
	// the rears at -30, which tightens the turn.
	wheels[(int)WheelPos.REAR_LEFT].getCollider().steerAngle = -direction.x * maxTurnAngle;
	wheels[(int)WheelPos.REAR_RIGHT].getCollider().steerAngle = -direction.x * maxTurnAngle;
	// Used to check if the car is spinning and deactivating trail when spinning
	float angleMag = Math.Abs(Vector3.Angle(GetComponent<Rigidbody>().velocity, transform.forward));

	if (direction.y > 0) {
		// Torque follows the throttle: 100 times direction.y on each call while it is held.
		motorTorque = 100 * direction.y;
 		brakeTorque = 0;
 		int i = 0;
 		while (i < 4) {
 			wheels[i].getCollider().brakeTorque = 0;
 			i++;
 		}
 		// Trails show only while the velocity points 150 degrees or more away from the car's
 		// forward direction. Vector3.Angle never returns more than 180, so the upper bound of 210
 		// is never what decides the check.
 		if (!(angleMag >= 150 && angleMag < 210)) {
			dustLeft.SetActive(false);
			dustRight.SetActive(false);
			trailLeft.SetActive(false);
			trailRight.SetActive(false);
		}
		else {
			trailLeft.SetActive(true);
			trailRight.SetActive(true);
			dustLeft.SetActive(false);
			dustRight.SetActive(false);
		}

		// The rear wheels get five times the front share, for example 100 torque gives 25 at each
		// front wheel and 125 at each rear wheel.
		wheels[0].SetMotorTorque(motorTorque * 0.25f);
		wheels[1].SetMotorTorque(motorTorque * 0.25f);
		wheels[2].SetMotorTorque(motorTorque * 1.25f);
		wheels[3].SetMotorTorque(motorTorque * 1.25f);
	}

	else if (direction.y < 0) {
		// Braking also clears the motor torque.
		brakeTorque = 300000000;
		motorTorque = 0;
		trailLeft.SetActive(false);
		trailRight.SetActive(false);
		// The object named "Sphere" never switches dust on.
		if (!(string.Compare(gameObject.name, "Sphere")== 0)){
			dustLeft.SetActive(true);
			dustRight.SetActive(true);
		}

		int i = 0;
 		while (i < 4) {
 			wheels[i].getCollider().brakeTorque = brakeTorque;
 			i++;
 		}
 		wheels[0].SetMotorTorque(0);
		wheels[1].SetMotorTorque(0);
		wheels[2].SetMotorTorque(0);
		wheels[3].SetMotorTorque(0);
		}
		else {
			trailLeft.SetActive(false);
			trailRight.SetActive(false);
			dustLeft.SetActive(false);
			dustRight.SetActive(false);
			brakeTorque = 0;
			int i = 0;
	 		while (i < 4) {
	 			// Coasting puts a fixed 5000 brake torque and no motor torque on every wheel, so
	 			// the car slows down without input. The brakeTorque field itself stays at 0.
	 			wheels[i].getCollider().brakeTorque = 5000;
	 			wheels[i].SetMotorTorque(0);
	 			i++;
	 		}
		}
	}
}
