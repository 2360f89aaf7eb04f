/*
 * Turns a wheel mesh every frame so it follows its WheelCollider's steering and spin.
 */
using UnityEngine;

public class WheelAlignment : MonoBehaviour {

	public WheelCollider correspondingCollider;
	public float rotationValue;
	RaycastHit hit;
	Vector3 wheelPos;
	public float tresHold = 0.55f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		transform.rotation = correspondingCollider.transform.rotation * Quaternion.Euler(this.rotationValue, correspondingCollider.steerAngle, 0);

		// rpm × 6 gives degrees per second (360° / 60 s); for example, 100 rpm over 0.02 s adds
		// 12°.
		rotationValue += correspondingCollider.rpm * 6*Time.deltaTime;

	}





}
