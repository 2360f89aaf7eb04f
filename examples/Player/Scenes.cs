// The host's part of the scenes: each is built in code, as the engine would load it from the
// game's scene files, and registered under the name the scripts load. Art is blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["splash"] = Splash;
		Engine.scenes["Select_level"] = SelectLevel;
		Engine.scenes["Loading"] = Loading;
		Engine.scenes["PlayArea"] = PlayArea;
	}

	static void Splash()
	{
		GameObject sound = new GameObject("forSound");
		Fill(sound.AddComponent<BGSound>(), sound.transform);
		new GameObject("Add").AddComponent<GoogleMobileAdsDemoScript>();
		GameObject go = new GameObject("splash");
		Fill(go.AddComponent<splash>(), go.transform);
		go.GetComponent<splash>().SplashAnim.Play();
	}

	static void SelectLevel()
	{
		GameObject go = new GameObject("select_level");
		select_level menu = go.AddComponent<select_level>();
		menu.StarImg = new RawImage[20];
		menu.LockImg = new RawImage[20];
		menu.HighScore = new Text[20];
		menu.StarSetImg = new Texture[4];
		Fill(menu, go.transform);
	}

	static void Loading()
	{
		GameObject go = new GameObject("LoadingCanvas");
		Fill(go.AddComponent<LoadingCanvas>(), go.transform);
	}

	static void PlayArea()
	{
		Collider road = new GameObject("Road").AddComponent<Collider>();
		GameObject[] trucks = new GameObject[4];
		for (int i = 0; i < trucks.Length; i++)
			trucks[i] = Truck("Truck_" + (i + 1), road);
		Transform checkPoints = new GameObject("LevelCheckPoints").transform;
		Transform parkingPlace = new GameObject("ParkingPlace").transform;
		for (int level = 1; level <= 20; level++)
		{
			GameObject checkPoint = Child("Level" + level, checkPoints);
			Spot("CheckPoint", "CheckP", checkPoint.transform);
			Spot("CheckPoint", "CheckP", checkPoint.transform);
			Spot("Level" + level, "ParkPlace", parkingPlace);
		}
		Spot("Obstacle", "GameOver", null);

		GameObject cam = new GameObject("MainCamera");
		cam.AddComponent<Camera>();
		playarea pa = cam.AddComponent<playarea>();
		pa.UserTruck = trucks;
		pa.LevelCheckPoints = checkPoints;
		pa.ParkingPlace = parkingPlace;
		pa.SteeringT = new Texture[2];
		pa.ButtonT = new Texture[2];
		pa.TiltT = new Texture[2];
		pa.SensivityR = new RawImage[10];
		pa.LevelT = new Texture[20];
		pa.TruckPos = new Vector3[20];
		pa.TruckRot = new Vector3[20];
		for (int i = 0; i < 20; i++)
		{
			pa.TruckPos[i] = new Vector3(i * 10, 0, 0);
			pa.TruckRot[i] = new Vector3(0, i * 15, 0);
		}
		pa.ParkingBarShow = Child("ParkingBarShow", cam.transform);
		pa.ParkingBar = Child("ParkingBar", pa.ParkingBarShow.transform).AddComponent<Image>();
		Fill(pa, cam.transform);
		pa.Crashed.gameObject.AddComponent<Animation>();

		GameOver over = cam.AddComponent<GameOver>();
		over.levelcompleted = pa.LevelCompletedAlert;
		over.starsT = new Texture[3];
		Fill(over, pa.LevelCompletedAlert.transform);
		cam.AddComponent<CarCamera>().UserTruck = trucks;
		cam.AddComponent<SteeringWheel>().UI_Element = pa.SteeringImg;
		EventTriggerSetUp pedals = cam.AddComponent<EventTriggerSetUp>();
		pedals.UI_Element2 = pa.LeftImg;
		pedals.UI_Element3 = pa.RightImg;
		Fill(pedals, cam.transform);

		BTScale scale = pa.GearMiddle.gameObject.AddComponent<BTScale>();
		pa.GearMiddle.gameObject.AddComponent<RectTransform>();
		scale.parentsize = new GameObject("Screen").AddComponent<RectTransform>();
		scale.parentsize.rect = new Rect(0, 0, 2064, 900);
		scale.realwidth = 100;
		scale.realheight = 80;
	}

	/// <summary>A truck with its body, driver, four wheel colliders on the road, and four wheel meshes that follow them.</summary>
	static GameObject Truck(string name, Collider road)
	{
		GameObject truck = new GameObject(name);
		CarDriver driver = truck.AddComponent<CarDriver>();
		driver.rb = truck.AddComponent<Rigidbody>();
		Fill(driver, truck.transform);
		Transform[] meshes = { driver.FL, driver.FR, driver.RL, driver.RR };
		WheelCollider[] wheels = { driver.FrontLeftWheel, driver.FrontRightWheel, driver.RearLeftWheel, driver.RearRightWheel };
		for (int i = 0; i < wheels.Length; i++)
		{
			wheels[i].ground = road;
			meshes[i].gameObject.AddComponent<WheelAlignment>().correspondingCollider = wheels[i];
		}
		return truck;
	}

	static void Spot(string name, string tag, Transform parent)
	{
		GameObject go = Child(name, parent);
		go.tag = tag;
		go.AddComponent<Collider>();
	}

	static GameObject Child(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Gives each unset public field of the component a fresh placeholder named after the field, under
	/// parent: an object holding that component (a Transform field gets the object's own), or a blank
	/// texture. Each unset item of an array field gets one too, named after the field and its number.
	/// </summary>
	static void Fill(Component c, Transform parent)
	{
		if (c == null)
			return;
		foreach (var f in c.GetType().GetFields())
		{
			if (f.GetValue(c) is Array items)
			{
				for (int i = 0; i < items.Length; i++)
					items.SetValue(items.GetValue(i) ?? Placeholder(f.FieldType.GetElementType(), f.Name + (i + 1), parent), i);
			}
			else if (f.GetValue(c) == null)
			{
				f.SetValue(c, Placeholder(f.FieldType, f.Name, parent));
			}
		}
	}

	static object Placeholder(Type type, string name, Transform parent)
	{
		if (type == typeof(Texture))
			return new Texture { name = name };
		if (!typeof(Component).IsAssignableFrom(type))
			return null;
		GameObject go = Child(name, parent);
		return type == typeof(Transform) ? go.transform : go.AddComponent(type);
	}
}
