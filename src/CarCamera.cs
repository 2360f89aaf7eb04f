/*
 * Chase camera for the truck chosen by the stored UserTruck index. StartMethod must run first: it
 * fixes k and activates only that truck, and LateUpdate and FixedUpdate then index the truck with
 * k. FixedUpdate records the truck's heading and widens the field of view with speed. LateUpdate
 * eases the camera's yaw and height toward that heading, places it distance behind the truck and
 * points it at the truck. CamClick cycles through four height and distance presets.
 */
using UnityEngine;

public class CarCamera : MonoBehaviour
{

	public float distance = 6.4f;
	public float height = 1.4f;
	public float rotationDamping = 3.0f;
	public float heightDamping = 2.0f;
	public float zoomRacio = 0.5f;
	public float DefaultFOV = 60f;
	private Vector3 rotationVector;
	private float wantedAngel;
	public  GameObject[] UserTruck;
	public float myHeight;
	public float speed = 5.0f;
	int cam;
	int angle;
	int k;
	void Awake(){
		
	}
	public void StartMethod(){
		cam=0;
		k = PlayerPrefs.GetInt ("UserTruck");

		foreach(GameObject go in UserTruck){
			go.SetActive (false);
		}
		UserTruck [k].SetActive (true);


	}
	void LateUpdate (){

		wantedAngel= rotationVector.y+angle;
		float wantedHeight= UserTruck[k].transform.position.y+ height;
		float myAngle = transform.localEulerAngles.y;
		myHeight=transform.position.y;
		myAngle = Mathf.LerpAngle(myAngle,wantedAngel, rotationDamping * Time.fixedDeltaTime*speed);
		myHeight=Mathf.Lerp(myHeight,wantedHeight,heightDamping * Time.fixedDeltaTime*speed);
		Quaternion currentRotation = Quaternion.Euler(0,myAngle,0);
		transform.position = UserTruck[k].transform.position;
		transform.position -=currentRotation*Vector3.forward*distance;
		transform.position=new Vector3(transform.position.x,myHeight,transform.position.z);
		transform.LookAt(UserTruck[k].transform);
	}
	void FixedUpdate(){
		    Vector3 localVelocity = UserTruck[k].transform.InverseTransformDirection(UserTruck[k].GetComponent<Rigidbody>().velocity);
		// The camera swings to the other side only when local forward velocity drops below -0.5,
		// so that it still trails the direction of travel while reversing.
		if( localVelocity.z < -0.5 )
		{
			rotationVector.y=UserTruck[k].transform.eulerAngles.y+180;
		}
		else
		{
		rotationVector.y=UserTruck[k].transform.eulerAngles.y;
		}
		float acc = UserTruck[k].GetComponent<Rigidbody>().velocity.magnitude;
		// At 10 m/s, with zoomRacio 0.5 and DefaultFOV 60, the field of view becomes 65.
		GetComponent<Camera>().fieldOfView= DefaultFOV + acc*zoomRacio; 
	}
	public void CamClick(){
		
		int sound=PlayerPrefs.GetInt ("sound2");

		// A stored sound2 value of 1 mutes the click.
		if(sound!=1){
			GameObject go = GameObject.Find ("forSound");
			BGSound BGS = go.GetComponent<BGSound> ();
			BGS.BTEffect ();
		}
		if (cam == 0) {
			height=0.5f;
			distance=1f;
			cam = 1;
		} else if (cam == 1) {
			height=0.3f;
			distance=0.7f;
			cam = 2;
		} else if (cam == 2) {
			height=1f;
			distance=0.3f;
			cam = 3;
		} else {
			height=0.6f;
			distance=0.8f;
			cam = 0;
		}
	}
}
