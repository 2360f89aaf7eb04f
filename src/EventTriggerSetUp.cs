/*
 * Wires four on-screen UI graphics to the selected truck's CarDriver at runtime. StartMethod finds
 * the truck object by the stored UserTruck index, where 0 to 3 map to Truck_1 to Truck_4. It then
 * gives each graphic an EventTrigger with one pointer-down and one pointer-up entry: UI_Element
 * accelerates, UI_Element1 brakes, UI_Element2 steers left and UI_Element3 steers right. Each
 * handler gets CarDriver from go and calls the matching touch method, so a held button keeps its
 * flag set until release.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EventTriggerSetUp : MonoBehaviour {
	public Graphic UI_Element;
		public Graphic UI_Element1;
		public Graphic UI_Element2;
	public Graphic UI_Element3;
	/// <summary>
	/// Set by StartMethod and read by every pointer handler, so StartMethod must run before any
	/// button is pressed.
	/// </summary>
	public GameObject go;

	public void StartMethod () {
		int k = PlayerPrefs.GetInt ("UserTruck");
		// An index outside 0–3 leaves go at whatever it already holds.
		if(k == 0){
			go = GameObject.Find ("Truck_1");
		}
		else if(k == 1){
			go = GameObject.Find ("Truck_2");
		}
		else if(k == 2){
			go = GameObject.Find ("Truck_3");
		}
		else if(k == 3){
			go = GameObject.Find ("Truck_4");
		}
		// Each call appends entries rather than replacing them, so running StartMethod twice
		// registers duplicate handlers and each press then fires twice.
		InitEventsSystem ();
		InitEventsSystem1 ();
		InitEventsSystem2 ();
		InitEventsSystem3 ();
	}

	private void InitEventsSystem()
	{
		EventTrigger trigger =UI_Element.gameObject.GetComponent<EventTrigger>();
		// Reuses an EventTrigger already on the element and adds one only when it is missing.
		if (trigger == null)
		{
			trigger = UI_Element.gameObject.AddComponent<EventTrigger>();
		}
		// The triggers list is created if it is missing, so the Add calls below never hit null.
		if (trigger.triggers == null)
		{
			trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry> ();
		}

		// Each entry gets its own TriggerEvent so that the down and up listeners stay separate.
		EventTrigger.Entry entry1 = new EventTrigger.Entry ();
		EventTrigger.TriggerEvent triggerEvent1 = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction <BaseEventData> callback1 = new UnityEngine.Events.UnityAction <BaseEventData> (pointerClickAcc);
		triggerEvent1.AddListener (callback1);
		entry1.eventID = EventTriggerType.PointerDown;
		entry1.callback = triggerEvent1;
		trigger.triggers.Add (entry1);

		// The locals are reassigned for the PointerUp entry; the first entry is already in the
		// list, so reassigning them doesn't change it.
		entry1 = new EventTrigger.Entry ();
		triggerEvent1 = new EventTrigger.TriggerEvent();
		callback1 = new UnityEngine.Events.UnityAction <BaseEventData> (pointerClickOffAcc);
		triggerEvent1.AddListener (callback1);
		entry1.eventID = EventTriggerType.PointerUp;
		entry1.callback = triggerEvent1;
		trigger.triggers.Add (entry1);
	}
	/// <summary>
	/// Same pattern for the brake graphic: a press sets CarDriver's brake flag and a release clears
	/// it.
	/// </summary>
	private void InitEventsSystem1()
	{
		EventTrigger trigger = UI_Element1.gameObject.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = UI_Element1.gameObject.AddComponent<EventTrigger>();
		}
		if (trigger.triggers == null)
		{
			trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry> ();
		}

		EventTrigger.Entry entry1 = new EventTrigger.Entry ();
		EventTrigger.TriggerEvent triggerEvent1 = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction <BaseEventData> callback1 = new UnityEngine.Events.UnityAction <BaseEventData> (pointerClickBrack);
		triggerEvent1.AddListener (callback1);
		entry1.eventID = EventTriggerType.PointerDown;
		entry1.callback = triggerEvent1;
		trigger.triggers.Add (entry1);

		entry1 = new EventTrigger.Entry ();
		triggerEvent1 = new EventTrigger.TriggerEvent();
		callback1 = new UnityEngine.Events.UnityAction <BaseEventData> (pointerClickOffBrack);
		triggerEvent1.AddListener (callback1);
		entry1.eventID = EventTriggerType.PointerUp;
		entry1.callback = triggerEvent1;
		trigger.triggers.Add (entry1);
	}
	/// <summary>
	/// Left steering graphic; CarDriver reads leftCheckB only when Controller is 2.
	/// </summary>
	private void InitEventsSystem2()
	{
		EventTrigger trigger = UI_Element2.gameObject.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = UI_Element2.gameObject.AddComponent<EventTrigger>();
		}
		if (trigger.triggers == null)
		{
			trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry> ();
		}

		EventTrigger.Entry entry1 = new EventTrigger.Entry ();
		EventTrigger.TriggerEvent triggerEvent1 = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction <BaseEventData> callback1 = new UnityEngine.Events.UnityAction <BaseEventData> (pointerClickLeft);
		triggerEvent1.AddListener (callback1);
		entry1.eventID = EventTriggerType.PointerDown;
		entry1.callback = triggerEvent1;
		trigger.triggers.Add (entry1);

		entry1 = new EventTrigger.Entry ();
		triggerEvent1 = new EventTrigger.TriggerEvent();
		callback1 = new UnityEngine.Events.UnityAction <BaseEventData> (pointerClickOffLeft);
		triggerEvent1.AddListener (callback1);
		entry1.eventID = EventTriggerType.PointerUp;
		entry1.callback = triggerEvent1;
		trigger.triggers.Add (entry1);
	}
	/// <summary>
	/// Right steering graphic, mirroring the left one.
	/// </summary>
	private void InitEventsSystem3()
	{
		EventTrigger trigger = UI_Element3.gameObject.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = UI_Element3.gameObject.AddComponent<EventTrigger>();
		}
		if (trigger.triggers == null)
		{
			trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry> ();
		}

		EventTrigger.Entry entry1 = new EventTrigger.Entry ();
		EventTrigger.TriggerEvent triggerEvent1 = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction <BaseEventData> callback1 = new UnityEngine.Events.UnityAction <BaseEventData> (pointerClickRight);
		triggerEvent1.AddListener (callback1);
		entry1.eventID = EventTriggerType.PointerDown;
		entry1.callback = triggerEvent1;
		trigger.triggers.Add (entry1);

		entry1 = new EventTrigger.Entry ();
		triggerEvent1 = new EventTrigger.TriggerEvent();
		callback1 = new UnityEngine.Events.UnityAction <BaseEventData> (pointerClickOffRight);
		triggerEvent1.AddListener (callback1);
		entry1.eventID = EventTriggerType.PointerUp;
		entry1.callback = triggerEvent1;
		trigger.triggers.Add (entry1);
	}
	/// <summary>
	/// Handlers look up CarDriver on every event, so they act on whatever go holds at that moment.
	/// </summary>
	public void pointerClickBrack(BaseEventData eventData)
	{
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.touchDownBack ();
	}
	public void pointerClickOffBrack(BaseEventData eventData)
	{
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.touchUpBack ();
	}
	/// <summary>
	/// A press goes through touchDownForword, whose effect depends on CarDriver's reverse gear: 1
	/// drives forward, 3 reverses, and any other value clears both flags.
	/// </summary>
	public void pointerClickAcc(BaseEventData eventData)
	{
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.touchDownForword ();
	}
	public void pointerClickOffAcc(BaseEventData eventData)
	{
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.touchUpForword ();
	}
	public void pointerClickLeft(BaseEventData eventData)
	{
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.touchDownLeft ();
	}
	public void pointerClickOffLeft(BaseEventData eventData)
	{
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.touchUpLeft ();
	}
	public void pointerClickRight(BaseEventData eventData)
	{
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.touchDownRight ();
	}
	public void pointerClickOffRight(BaseEventData eventData)
	{
		CarDriver cd = go.GetComponent<CarDriver> ();
		cd.touchUpRight ();
	}
	
}
