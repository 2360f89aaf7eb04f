using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Turns the on-screen steering wheel with the pointer and hands the turn to the selected truck's
/// CarDriver, which steers from it in control mode 0.
/// </summary>
public class SteeringWheel : MonoBehaviour {
	public Graphic UI_Element;
	public float maximumSteeringAngle = 270;
	GameObject go;
	float wheelAngle;
	bool held;
	// A full turn of 280 degrees, the most Sensivity allows, steers the front wheels by 44 degrees,
	// the most the buttons mode reaches.
	const float steerRatio = 44f / 280f;
	// Let go, the wheel turns back to the centre at this many degrees a second.
	const float returnSpeed = 1000f;

	public void StartMethod () {
		// Truck index 0..3 maps to the objects Truck_1..Truck_4, as in EventTriggerSetUp.
		int k = PlayerPrefs.GetInt ("UserTruck");
		go = GameObject.Find ("Truck_" + (k + 1));

		EventTrigger trigger = UI_Element.gameObject.GetComponent<EventTrigger> ();
		if (trigger == null)
		{
			trigger = UI_Element.gameObject.AddComponent<EventTrigger> ();
		}
		if (trigger.triggers == null)
		{
			trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry> ();
		}
		AddEntry (trigger, EventTriggerType.PointerDown, pointerDown);
		AddEntry (trigger, EventTriggerType.Drag, drag);
		AddEntry (trigger, EventTriggerType.PointerUp, pointerUp);
	}

	void AddEntry (EventTrigger trigger, EventTriggerType type, UnityEngine.Events.UnityAction <BaseEventData> callback)
	{
		EventTrigger.Entry entry = new EventTrigger.Entry ();
		entry.eventID = type;
		entry.callback.AddListener (callback);
		trigger.triggers.Add (entry);
	}

	public void pointerDown (BaseEventData eventData)
	{
		held = true;
	}

	public void drag (BaseEventData eventData)
	{
		// Moving the pointer right turns the wheel right, never past the limit either way.
		float turn = wheelAngle + ((PointerEventData)eventData).delta.x;
		wheelAngle = Mathf.Clamp (turn, -maximumSteeringAngle, maximumSteeringAngle);
	}

	public void pointerUp (BaseEventData eventData)
	{
		held = false;
	}

	void Update () {
		if (!held)
		{
			wheelAngle = Mathf.MoveTowards (wheelAngle, 0, returnSpeed * Time.deltaTime);
		}
		UI_Element.transform.localEulerAngles = new Vector3 (0, 0, -wheelAngle);

		// Only the steering-wheel mode (Controller 0) steers from the wheel; tilt writes currentsteer
		// itself. Turned left the angle is negative, so the wheels steer left as in the buttons mode.
		if (PlayerPrefs.GetInt ("Controller") != 0)
		{
			return;
		}
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.leftCheck = wheelAngle < 0;
		cd.rightCheck = wheelAngle > 0;
		cd.currentsteer = wheelAngle * steerRatio;
	}
}
