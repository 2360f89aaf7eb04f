/*
 * Drives a four-wheel vehicle from the keyboard, on-screen buttons or device tilt, and detects
 * parking. Each Update, moveCar sets motor and brake torque on all four WheelColliders from the
 * direction flags or arrow keys. It then steers the front wheels by the mode stored under
 * Controller, and a held brake overrides the brake torque. Next, getHited checks whether the
 * stopped vehicle has every wheel on a ParkPlace and reports to the playarea component on
 * MainCamera. The touch methods only set flags that moveCar reads, and the trigger and collision
 * handlers advance checkpoints and end the game.
 */
using UnityEngine;

public class CarDriver : MonoBehaviour {

	WheelHit WheelHitRL;
	WheelHit WheelHitRR;
	WheelHit WheelHitFL;
	WheelHit WheelHitFR;
	/// <summary>
	/// Set while the vehicle is moving or stands off the bay; a later full stop on the bay consumes
	/// it, so the parking result is reported once per arrival.
	/// </summary>
	public bool hited = false;
	public bool leftCheckB;
	public bool rightCheckB;
	public  float speed;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	public bool leftCheck;
	public bool rightCheck;
	bool forCheck;
	bool revCheck;
	public float currentSpeed;
	public float currentsteer;
	public float speedFactor;
	public Vector3 centerofMass1;
	public Rigidbody rb;
	int r2;
	public Transform FL;
	public Transform RL;
	public Transform FR;
	public Transform RR;
	/// <summary>
	/// Gear read by touchDownForword: 1 drives forward, 3 drives in reverse, and any other value
	/// makes the accelerator clear both direction flags.
	/// </summary>
	public int reverse;
	bool brake;
	public float maxTroque=300f;
	public float revMaxTroque=150f;
	public int topSpeed=300;
	public float decellarationSpeed=30;
	float currentsteer1=0.02f;
	public float brakeValue=50f;
	float lowspeedSteer=40;
	float highspeedsteer=10;
	public float tiltangle = 50;
	void Start()
	{
		GetComponent<Rigidbody>().centerOfMass= centerofMass1;
		rb=GetComponent<Rigidbody>();
	
	}
	void Update()
	{
		moveCar ();
		getHited ();
		// Speed is in km/h and feeds BGSound's engine pitch; BGSound.Instance must already exist
		// or this throws.
		BGSound.Instance.CurentSpeed = speed;
	
	}


	public void moveCar()
	{
	// Below topSpeed, wheels still turning backward (currentSpeed below -1) are braked first and
	// forward torque is applied only after that; above topSpeed, torque is cut and
	// decellarationSpeed braking slows the vehicle.
	if(forCheck==true||Input.GetKey("up")) 
		{

			speedFactor = GetComponent<Rigidbody>().velocity.magnitude/topSpeed;
			speedFactor*=3.2f;
			// Signed wheel surface speed from the rear-left radius and rpm, rounded; only its sign
			// against ±1 decides whether to brake or drive.
			currentSpeed=2*(22/7)*RearLeftWheel.radius*RearLeftWheel.rpm*60/1000;
			currentSpeed=Mathf.Round(currentSpeed);
			// Rigidbody speed is converted from m/s by 3.6, so topSpeed is compared in km/h; 50
			// m/s gives 180.
			speed = GetComponent<Rigidbody>().velocity.magnitude*3.6f;

			if(speed<=topSpeed)
			{
				if(currentSpeed<-1)
				{
					
					RearLeftWheel.brakeTorque=brakeValue;
					RearRightWheel.brakeTorque=brakeValue;
					FrontLeftWheel.brakeTorque=brakeValue;
					FrontRightWheel.brakeTorque=brakeValue;

					}
				else
				{
					RearLeftWheel.brakeTorque=0;
					RearRightWheel.brakeTorque=0;
					FrontLeftWheel.brakeTorque=0;
					FrontRightWheel.brakeTorque=0;

					RearLeftWheel.motorTorque=maxTroque;
					RearRightWheel.motorTorque=maxTroque;
					FrontLeftWheel.motorTorque=maxTroque;
					FrontRightWheel.motorTorque=maxTroque;

					// Adds a push along the vehicle's forward axis on top of the wheel torque,
					// scaled by the same torque figure.
					rb.AddForce(transform.forward * maxTroque);


			}

				// Front brakes are released in both inner cases, so while braking out of a
				// backward roll only the rear wheels keep brakeValue.
				FrontLeftWheel.brakeTorque=0;
				FrontRightWheel.brakeTorque=0;
			}
			else
			{
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque=decellarationSpeed;
				RearRightWheel.brakeTorque=decellarationSpeed;
				FrontLeftWheel.brakeTorque=decellarationSpeed;
				FrontRightWheel.brakeTorque=decellarationSpeed;
			}
		}
	else  if(revCheck==true||Input.GetKey("down"))
		{
			// Mirrors the forward branch: wheels still rolling forward (above 1) are braked,
			// otherwise negative torque and a backward force are applied.
			currentSpeed=2*(22/7)*RearLeftWheel.radius*RearLeftWheel.rpm*60/1000;
			currentSpeed=Mathf.Round(currentSpeed);
			speed = GetComponent<Rigidbody>().velocity.magnitude*3.6f;
			if(speed<=topSpeed)
			{
				if(currentSpeed>1)
				{
					RearLeftWheel.brakeTorque=brakeValue;
					RearRightWheel.brakeTorque=brakeValue;
					FrontLeftWheel.brakeTorque=brakeValue;
					FrontRightWheel.brakeTorque=brakeValue;


				}
				else
				{
					RearLeftWheel.brakeTorque=0;
					RearRightWheel.brakeTorque=0;
					FrontLeftWheel.brakeTorque=0;
					FrontRightWheel.brakeTorque=0;
					RearLeftWheel.motorTorque=revMaxTroque*-1;
					RearRightWheel.motorTorque=revMaxTroque*-1;
					FrontLeftWheel.motorTorque=revMaxTroque*-1;
					FrontRightWheel.motorTorque=revMaxTroque*-1;
					rb.AddForce(transform.forward * (revMaxTroque*-1));
				
				}

				FrontLeftWheel.brakeTorque=0;
				FrontRightWheel.brakeTorque=0;
			}
			else
			{
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				RearLeftWheel.brakeTorque=decellarationSpeed;
				RearRightWheel.brakeTorque=decellarationSpeed;
				FrontLeftWheel.brakeTorque=decellarationSpeed;
				FrontRightWheel.brakeTorque=decellarationSpeed;
			}
		}
		else 
		{
			// With no drive input, torque is removed and decellarationSpeed brake torque slows the
			// vehicle.
			speed = GetComponent<Rigidbody>().velocity.magnitude*3.6f;
			RearLeftWheel.motorTorque = 0;
			RearRightWheel.motorTorque = 0;
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			RearLeftWheel.brakeTorque=decellarationSpeed;
			RearRightWheel.brakeTorque=decellarationSpeed;
			FrontLeftWheel.brakeTorque=decellarationSpeed;
			FrontRightWheel.brakeTorque=decellarationSpeed;
		}


		//turning
		int co = PlayerPrefs.GetInt ("Controller");
		// Controller 2 steers with buttons or arrow keys, 1 with tilt, and 0 applies a
		// currentsteer value that this method doesn't compute; any other value leaves the steering
		// angles untouched.
		if(co==2){
		if(leftCheckB==true||Input.GetKey("left"))
		{
			// Steering shrinks from lowspeedSteer toward highspeedsteer as speed rises: at 50 m/s
			// with topSpeed 300 the factor is 50/300×2.8≈0.47, which gives about 26 degrees with
			// 40 and 10, and Lerp holds it at 10 once the factor reaches 1.
			speedFactor = GetComponent<Rigidbody>().velocity.magnitude/topSpeed;
			speedFactor*=2.8f;
			currentsteer=Mathf.Lerp(lowspeedSteer,highspeedsteer,speedFactor);
			// Left is a negative steer angle and right a positive one.
			FrontLeftWheel.steerAngle=currentsteer*-1;
			FrontRightWheel.steerAngle=currentsteer*-1;

		}
		else if(rightCheckB==true||Input.GetKey("right"))
		{
			speedFactor = GetComponent<Rigidbody>().velocity.magnitude/topSpeed;
			speedFactor*=2.8f;
			currentsteer=Mathf.Lerp(lowspeedSteer,highspeedsteer,speedFactor);
			currentsteer*=1;
			FrontLeftWheel.steerAngle=currentsteer;
			FrontRightWheel.steerAngle=currentsteer;

		}
		else
		{
			FrontLeftWheel.steerAngle=0;
			FrontRightWheel.steerAngle=0;
			}
		}
		else if(co==1)//tilt
		{
			Vector3 acceleration=Input.acceleration;
			FrontLeftWheel.steerAngle=currentsteer;
			FrontRightWheel.steerAngle=currentsteer;
			// Sideways tilt times tiltangle: an x of 0.5 with tiltangle 50 gives 25 degrees.
			currentsteer=acceleration.x*tiltangle;
		}
		else if(co==0)
		{
			// Both directions copy currentsteer unchanged; with neither flag set, the wheels are
			// centred and currentsteer is zeroed.
			if(leftCheck==true)
			{
				speedFactor = GetComponent<Rigidbody>().velocity.magnitude/topSpeed;

				currentsteer1=currentsteer;
				FrontLeftWheel.steerAngle=currentsteer1;
				FrontRightWheel.steerAngle=currentsteer1;

			}
			else if(rightCheck==true)
			{
				speedFactor = GetComponent<Rigidbody>().velocity.magnitude/topSpeed;
				currentsteer1=currentsteer;
				FrontLeftWheel.steerAngle=currentsteer1;
				FrontRightWheel.steerAngle=currentsteer1;

			}
			else
			{
				FrontLeftWheel.steerAngle=0;
				FrontRightWheel.steerAngle=0;
				currentsteer=0;
			}
		}
		// Applied last so a held brake overrides the brake torque set by the drive branches; motor
		// torque is left as it is.
		if(brake==true)
		{
			RearLeftWheel.brakeTorque=brakeValue;
			RearRightWheel.brakeTorque=brakeValue;
			FrontLeftWheel.brakeTorque=brakeValue;
			FrontRightWheel.brakeTorque=brakeValue;


		}
	}
	public void touchDownForword()
	{
		if (reverse == 3){
			revCheck=true;
		}else if(reverse==1){
			forCheck=true;
		}
		else{
			forCheck=false;
			revCheck=false;
		}
	}
	/// <summary>
	/// Releasing the accelerator clears both direction flags, whatever the gear.
	/// </summary>
	public void touchUpForword()
	{
		forCheck=false;
		revCheck=false;
	}

	public void touchDownBack()
	{
		brake=true;
	}
	public void touchUpBack()
	{
		brake=false;
	}
	public void touchDownLeft()
	{
		leftCheckB=true;
	}
	public void touchUpLeft()
	{
		leftCheckB=false;
	}
	public void touchDownRight()
	{
		rightCheckB=true;
	}
	public void touchUpRight()
	{
		rightCheckB=false;
	}

	void getHited()
	{
		// Truncating to int means any speed under 1 km/h counts as stopped.
		int dummySpeed=(int)speed;
		if(dummySpeed==0){
			// GetGroundHit fails when a wheel is airborne, and then nothing changes this frame.
			if(FrontLeftWheel.GetGroundHit(out WheelHitFL)&&FrontRightWheel.GetGroundHit(out WheelHitFR)&&RearLeftWheel.GetGroundHit(out WheelHitRL)&&RearRightWheel.GetGroundHit(out WheelHitRR))
			{


				if(WheelHitFL.collider.gameObject.tag=="ParkPlace"&&WheelHitFR.collider.gameObject.tag=="ParkPlace"&&WheelHitRL.collider.gameObject.tag=="ParkPlace"&&WheelHitRR.collider.gameObject.tag=="ParkPlace")
				{

					if(hited==true)
					{
						GameObject go=GameObject.Find("MainCamera");
						playarea pa=go.GetComponent<playarea>();
						// If every checkpoint has been passed the vehicle is marked parked;
						// otherwise stopping in the bay enables ClearAllChecPoints and starts
						// playarea's GameOverLevel coroutine.
						if(pa.IndexOfCheckPoints==pa.LevelPoints.Count)
						{
							pa.Park=true;
							hited=false;
						}
						else
						{
							pa.ClearAllChecPoints.enabled=true;
							pa.StartCoroutine("GameOverLevel");

							hited=false;

						}

					}
				}
				else
				{
					// Stopped but not fully inside the bay: stops the PTimer coroutine, hides the
					// parking bar and re-arms hited.
					GameObject go=GameObject.Find("MainCamera");
					playarea pa=go.GetComponent<playarea>();
					pa.Park=false;
					pa.StopCoroutine("PTimer");
					pa.ParkingBarShow.SetActive(false);
					hited=true;
				}
			}
		}
		else
		{
			GameObject go=GameObject.Find("MainCamera");
			playarea pa=go.GetComponent<playarea>();
			pa.Park=false;
			pa.StopCoroutine("PTimer");
			pa.ParkingBarShow.SetActive(false);
			hited=true;	
		}
	}


	void OnCollisionEnter(Collision other)
	{
		// Acts only while the GameOver pref is 1 and resets it to 0, so repeated contacts trigger
		// the game over once.
		if(other.gameObject.tag=="GameOver"&&PlayerPrefs.GetInt("GameOver")==1)
		{
			// Gear 2 makes touchDownForword clear both flags, so the accelerator no longer drives
			// after the crash.
			reverse=2;
			touchUpForword ();

			GetComponent<Rigidbody>().velocity=Vector3.zero;
			// A Collide prefab from Resources is spawned at the first contact point.
			ContactPoint point = other.contacts[0];
			Vector3 pos = point.point;
			Instantiate(Resources.Load("Collide"), pos, Quaternion.identity);
			GameObject go=GameObject.Find("MainCamera");
			playarea pa=go.GetComponent<playarea>();
			pa.GameOver();
			PlayerPrefs.SetInt("GameOver",0);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="CheckP")
		{
			int sound=PlayerPrefs.GetInt ("sound2");

			if(sound!=1){
				GameObject go = GameObject.Find ("forSound");
				BGSound BGS = go.GetComponent<BGSound> ();
				BGS.CPPlay ();
			}
			GameObject go1=GameObject.Find("MainCamera");
			playarea pa=go1.GetComponent<playarea>();
			// Checkpoints advance strictly in order: the current one is hidden, the index grows
			// and the next one is shown if any remain. With 3 points, passing the third leaves the
			// index at 3, which equals Count and lets getHited mark a park.
			pa.LevelPoints[pa.IndexOfCheckPoints].gameObject.SetActive(false);
			pa.IndexOfCheckPoints+=1;
			if(pa.IndexOfCheckPoints<pa.LevelPoints.Count)
			{
				
				pa.LevelPoints[pa.IndexOfCheckPoints].gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Maps Sensivity 0–9 to the steering wheel's maximum angle, lowspeedSteer and tiltangle, all
	/// rising with the level; any other value changes nothing.
	/// </summary>
	public void Sensivity(){
		if (PlayerPrefs.GetInt ("Sensivity") == 0) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=252;
			lowspeedSteer=27;
			tiltangle =45;
		}else  if (PlayerPrefs.GetInt ("Sensivity") ==1) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=255;
			lowspeedSteer=29;
			tiltangle =45;
		}
		else  if (PlayerPrefs.GetInt ("Sensivity") == 2) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=258;
			lowspeedSteer=31;
			tiltangle =46;
		}
		else  if (PlayerPrefs.GetInt ("Sensivity") == 3) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=260;
			lowspeedSteer=33;
			tiltangle =47;
		}
		else  if (PlayerPrefs.GetInt ("Sensivity") == 4) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=263;
			lowspeedSteer=35;
			tiltangle =48;
		}else  if (PlayerPrefs.GetInt ("Sensivity") ==5) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=265;
			lowspeedSteer=36;
			tiltangle =48;
		}
		else  if (PlayerPrefs.GetInt ("Sensivity") == 6) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=268;
			lowspeedSteer=38;
			tiltangle =49;
		}
		else  if (PlayerPrefs.GetInt ("Sensivity") == 7) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=270;
			lowspeedSteer=40;
			tiltangle =50;
		}
		else  if (PlayerPrefs.GetInt ("Sensivity") == 8) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=275;
			lowspeedSteer=42;
			tiltangle =53;
		}
		else  if (PlayerPrefs.GetInt ("Sensivity") == 9) {
			GameObject go = GameObject.Find ("MainCamera");
			SteeringWheel wheel=go.GetComponent<SteeringWheel>();
			wheel.maximumSteeringAngle=280;
			lowspeedSteer=44;
			tiltangle =55;
		}
	}
}
