/*
 * Runs one truck-parking level, chosen by the saved ParkingPlace value, and its on-screen
 * controls. Start calls Levels, which picks the truck and target time from a fixed table, places
 * the truck and shows only this level's checkpoint and parking objects; it then restores the
 * sensitivity, control and sound widgets and starts a one-second timer coroutine. PlayerPrefs is
 * the shared state: keys such as ParkingPlace, UserTruck, Controller, Sensivity and the sound
 * flags are written here and read again on the next load. Setting Park fills a bar over about two
 * seconds, then ends the level as won and advances ParkingPlace. GameOver ends it as crashed and
 * shows the failed panel with counting-up times and score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;



public class playarea : MonoBehaviour
{
	/// <summary>
	/// Indexed by the UserTruck pref, which Levels sets from the level table, so it needs at least
	/// four entries (indices 0 to 3).
	/// </summary>
	public GameObject[] UserTruck;
	public Canvas Pause_Alert;
	public Canvas Sensitivity_Alert;
	public Canvas Sound_Alert;
	public Canvas RateUs_Alert;
	public Canvas LevelFailedAlert;
	public Canvas LevelCompletedAlert;
	public Canvas ClearAllChecPoints;
    public	RawImage SteeringB;
    public	RawImage ButtonB;
    public	RawImage TiltB;
    public	Texture[] SteeringT;
     public	Texture[] ButtonT;
     public	Texture[] TiltT;
    public RawImage music_mid, sound_mid, music_on, music_off, sound_on, sound_off;
    public RawImage GearMiddle;
     /// <summary>
     /// Gear state cycled 0, 1, 2, 3 by GearClick and copied into the truck's CarDriver.reverse.
     /// </summary>
     public	int GB;
     public	Texture SensivityOnT;
     public	Texture SensivityOffT;
     public RawImage[] SensivityR;
     /// <summary>
     /// Index of the highest lit sensitivity slot; slots 0 to SensivityNo show SensivityOnT, and it
     /// is kept in range 0 to SensivityR.Length-1.
     /// </summary>
     public int SensivityNo;
     public RawImage LeftImg;
     public RawImage RightImg;
     public	RawImage SteeringImg;
     public	Text Timer;
     /// <summary>
     /// Seconds elapsed in the level, raised once per second by GoTimer and shown by Update as
     /// mm:ss.
     /// </summary>
     public	int TimeS;
	 public	int ScoreL;
     public	RawImage LevelImg;
     public RawImage Crashed;
     public 	Texture[] LevelT;
     public	Text TargetTime;
     public 	Text BestTime;
     public	Text Score;
     public	int targetTime;
     /// <summary>
     /// Both arrays are indexed by ParkingPlace - 1, so they need one entry per level, 20 for the
     /// table in Levels.
     /// </summary>
     public Vector3[] TruckPos;
     public Vector3[] TruckRot;

    public Transform LevelCheckPoints;
    public Transform[] LevelWalls;
    public Transform[] LevelCp;
    /// <summary>
    /// Reused: FindCheckPoints first fills it with the Level objects, then replaces it with the
    /// CheckPoint objects of the current level.
    /// </summary>
    public List<Transform> LevelPoints;

     public 	Transform ParkingPlace;
     public 	Transform[] ParkPoints;
     public 	List<Transform> ParkObj;
     public 	int IndexOfCheckPoints;

     public Image ParkingBar;
     public 	GameObject ParkingBarShow;
     /// <summary>
     /// One-shot request: nothing in this class sets it true, and Update clears it after starting
     /// the parking bar.
     /// </summary>
     public 	bool Park;
    /// <summary>
    /// Counts 0 to 100 while PTimer runs; the bar's fill is this value divided by 100.
    /// </summary>
    private float parkingProgress;



    void Start()
    {
        
        // Levels must run before the sensitivity code below, because it writes the UserTruck pref
        // that picks which truck's CarDriver is updated.
        PlayerPrefs.SetInt("GameOver", 1);
        ParkingBarShow.SetActive(false);
		IndexOfCheckPoints = 0;
        Levels();
        SensivityNo = PlayerPrefs.GetInt("Sensivity");

        // On first run all seven slots are lit, leaving SensivityNo at 6 and saving it; SensivityR
        // needs at least seven entries. Any nonzero value marks the setup as done, so 50 only has
        // to differ from 0.
        if (PlayerPrefs.GetInt("FirstTimeSensivity") == 0)
        {
            for (int i = 0; i < 7; i++)
            {
                SensivityR[i].texture = SensivityOnT;
                SensivityNo = i;
				PlayerPrefs.SetInt("Sensivity",SensivityNo);

            }
		UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().Sensivity();
            PlayerPrefs.SetInt("FirstTimeSensivity", 50);
        }
        else
        {
            // Relights slots 0 through the saved value, e.g. a saved 3 lights slots 0 to 3; slot 0
            // is lit even when the saved value is 0.
            for (int i = 0; i <= PlayerPrefs.GetInt("Sensivity"); i++)
            {
                SensivityR[i].texture = SensivityOnT;
                SensivityNo = i;
            }
			UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().Sensivity();
        }
			









		// Levels are 1-based, so ParkingPlace 1 uses LevelT[0]; a stored 0 would index -1.
		LevelImg.texture = LevelT[PlayerPrefs.GetInt("ParkingPlace") - 1];    

        Pause_Alert.enabled = false;
		Sensitivity_Alert.enabled = false;
        Sound_Alert.enabled = false;
        RateUs_Alert.enabled = false;
        LevelFailedAlert.enabled = false;
        LevelCompletedAlert.enabled = false;
        ClearAllChecPoints.enabled = false;

        SetControl();
        VolumeONOFF();
        VolumeONOFF1();
        StartCoroutine("GoTimer");
        Crashed.enabled = false;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Toggles background music. soundImage mirrors sound1 so VolumeONOFF can restore the same
    /// icons on the next load; allSound is set to 1 in both branches.
    /// </summary>
    public void musicOnOff()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("sound1") == 0)
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn = go.GetComponent<BGSound>();
            sn.bgStop();
            sn.playAreaStop();
            music_on.enabled = false;
            music_off.enabled = true;
            music_mid.enabled = false;
            PlayerPrefs.SetInt("sound1", 1);
            PlayerPrefs.SetInt("allSound", 1);
            PlayerPrefs.SetInt("soundImage", 1);
        }
        else
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn1 = go.GetComponent<BGSound>();
            sn1.bgStop();
            sn1.playAreaPlay();
            music_on.enabled = true;
            music_off.enabled = false;
            music_mid.enabled = true;
            PlayerPrefs.SetInt("sound1", 0);
            PlayerPrefs.SetInt("allSound", 1);
            PlayerPrefs.SetInt("soundImage", 0);
        }
    }

    /// <summary>
    /// Applies the saved music state on load without changing any pref: soundImage 1 means stopped,
    /// any other value means playing.
    /// </summary>
    public void VolumeONOFF()
    {
        if (PlayerPrefs.GetInt("soundImage") != 1)
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn1 = go.GetComponent<BGSound>();
            sn1.bgStop();
            sn1.playAreaPlay();
            music_on.enabled = true;
            music_off.enabled = false;
            music_mid.enabled = true;

        }
        else
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn = go.GetComponent<BGSound>();
            sn.bgStop();
            sn.playAreaStop();
            music_on.enabled = false;
            music_off.enabled = true;
            music_mid.enabled = false;


        }
    }

    /// <summary>
    /// Engine-sound toggle, same pattern as musicOnOff with sound2 and soundImage1. The click plays
    /// first, so turning sound off still clicks once.
    /// </summary>
    public void musicOnOff1()
    {
        ClickSound();
        if (PlayerPrefs.GetInt("sound2") == 0)
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn = go.GetComponent<BGSound>();
            sn.CarEngineStop();
            sound_on.enabled = false;
            sound_off.enabled = true;
            sound_mid.enabled = false;
            PlayerPrefs.SetInt("sound2", 1);
            PlayerPrefs.SetInt("allSound1", 1);
            PlayerPrefs.SetInt("soundImage1", 1);
        }
        else
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn1 = go.GetComponent<BGSound>();
            sn1.CarEnginePlay();
            sound_on.enabled = true;
            sound_off.enabled = false;
            sound_mid.enabled = true;
            PlayerPrefs.SetInt("sound2", 0);
            PlayerPrefs.SetInt("allSound1", 1);
            PlayerPrefs.SetInt("soundImage1", 0);
        }
    }

    /// <summary>
    /// Restores the engine-sound state and icons from soundImage1 on load.
    /// </summary>
    public void VolumeONOFF1()
    {
        if (PlayerPrefs.GetInt("soundImage1") != 1)
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn1 = go.GetComponent<BGSound>();
            sn1.CarEnginePlay();
            sound_on.enabled = true;
            sound_off.enabled = false;
            sound_mid.enabled = true;

        }
        else
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn = go.GetComponent<BGSound>();
            sn.CarEngineStop();
            sound_on.enabled = false;
            sound_off.enabled = true;
            sound_mid.enabled = false;


        }
    }

    /// <summary>
    /// Button clicks are silenced by the same sound2 flag as the engine toggle, not by the music
    /// flag.
    /// </summary>
    void ClickSound()
    {
        if (PlayerPrefs.GetInt("sound2") != 1)
        {
            GameObject go = GameObject.Find("forSound");
            BGSound sn = go.GetComponent<BGSound>();

            sn.BTEffect();
        }
    }

    /// <summary>
    /// Advances ParkingPlace after a win and raises unlockLevel by one when the new level passes
    /// it. Example: level 5 with unlockLevel 5 gives ParkingPlace 6 and unlockLevel 6. Level 20
    /// returns with nothing changed.
    /// </summary>
    public void levelUpValueSet()
    {
        int level = PlayerPrefs.GetInt("ParkingPlace");
        if(level == 20)
        {
            return;
        }
        PlayerPrefs.SetInt("ParkingPlace", level + 1);
        int unlockLevel = PlayerPrefs.GetInt("unlockLevel");
        if (level + 1 > unlockLevel)
        {
            PlayerPrefs.SetInt("unlockLevel", unlockLevel + 1);
        }

    }

    /// <summary>
    /// Controller 0 shows the wheel, 1 hides all steering widgets, and any other value shows
    /// left/right buttons. For each mode, index 0 of its texture array marks the chosen option and
    /// index 1 the others.
    /// </summary>
    void SetControl()
    {
        if (PlayerPrefs.GetInt("Controller") == 0)
        {
            SteeringImg.enabled = true;
            LeftImg.enabled = false;
            RightImg.enabled = false;
            ButtonB.texture = ButtonT[1];
            SteeringB.texture = SteeringT[0];
            TiltB.texture = TiltT[1];    
        }
        else if (PlayerPrefs.GetInt("Controller") == 1)
        {
            SteeringImg.enabled = false;
            LeftImg.enabled = false;
            RightImg.enabled = false;
            ButtonB.texture = ButtonT[1];
            SteeringB.texture = SteeringT[1];
            TiltB.texture = TiltT[0];
        }
        else
        {
            SteeringImg.enabled = false;
            LeftImg.enabled = true;
            RightImg.enabled = true;
            ButtonB.texture = ButtonT[0];
            SteeringB.texture = SteeringT[1];
            TiltB.texture = TiltT[1];   
        }
    }

    /// <summary>
    /// Each level maps to a truck index and a target time in seconds. ScoreL starts at twice the
    /// target, e.g. level 3 gives truck 2, 60 and 120. A ParkingPlace outside 1 to 20 leaves both
    /// pref and target time unchanged.
    /// </summary>
    void Levels()
    {
        FindCheckPoints();
        FindParkPoints();
        
        if (PlayerPrefs.GetInt("ParkingPlace") == 1)
        {
            PlayerPrefs.SetInt("UserTruck", 0);
            targetTime = 100;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 2)
        {
            PlayerPrefs.SetInt("UserTruck", 1);
            targetTime = 100;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 3)
        {
            PlayerPrefs.SetInt("UserTruck", 2);
            targetTime = 60;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 4)
        {
            PlayerPrefs.SetInt("UserTruck", 0);
            targetTime = 110;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 5)
        {
            PlayerPrefs.SetInt("UserTruck", 3);
            targetTime = 83;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 6)
        {
            PlayerPrefs.SetInt("UserTruck", 0);
            targetTime = 213;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 7)
        {
            PlayerPrefs.SetInt("UserTruck", 3);
            targetTime = 104;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 8)
        {
            PlayerPrefs.SetInt("UserTruck", 2);
            targetTime = 170;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 9)
        {
            PlayerPrefs.SetInt("UserTruck", 1);
            targetTime = 132;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 10)
        {
            PlayerPrefs.SetInt("UserTruck", 0);
            targetTime = 200;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 11)
        {
            PlayerPrefs.SetInt("UserTruck", 1);
            targetTime = 213;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 12)
        {
            PlayerPrefs.SetInt("UserTruck", 3);
            targetTime = 315;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 13)
        {
            PlayerPrefs.SetInt("UserTruck", 2);
            targetTime = 250;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 14)
        {
            PlayerPrefs.SetInt("UserTruck", 0);
            targetTime = 344;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 15)
        {
            PlayerPrefs.SetInt("UserTruck", 3);
            targetTime = 180;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 16)
        {
            PlayerPrefs.SetInt("UserTruck", 0);
            targetTime = 200;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 17)
        {
            PlayerPrefs.SetInt("UserTruck", 1);
            targetTime = 132;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 18)
        {
            PlayerPrefs.SetInt("UserTruck", 0);
            targetTime = 250;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 19)
        {
            PlayerPrefs.SetInt("UserTruck", 2);
            targetTime = 250;
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 20)
        {
            PlayerPrefs.SetInt("UserTruck", 3);
            targetTime = 180;
        }
        ScoreL = (targetTime * 2);

        // These sibling components are started only after the UserTruck pref above is written, so
        // they see this level's truck.
        GetComponent<SteeringWheel>().StartMethod();
        GetComponent<CarCamera>().StartMethod();
        GetComponent<EventTriggerSetUp>().StartMethod();
        GetComponent<GameOver>().StartMethod();

        UserTruck[PlayerPrefs.GetInt("UserTruck")].transform.position = TruckPos[PlayerPrefs.GetInt("ParkingPlace") - 1];
        UserTruck[PlayerPrefs.GetInt("UserTruck")].transform.rotation = Quaternion.Euler(TruckRot[PlayerPrefs.GetInt("ParkingPlace") - 1]);

        GameObject go = GameObject.Find("forSound");
        BGSound sn = go.GetComponent<BGSound>();
        // Copies the chosen truck's topSpeed into the sound object's MAXSPEED.
        sn.MAXSPEED = UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().topSpeed;

    }

    /// <summary>
    /// GetComponentsInChildren walks the hierarchy in order and includes the root. Only Level1,
    /// Level2 and so on are taken, in that order: a Level3 met before Level2 is skipped. Only
    /// active objects are found, so all level groups must start active.
    /// </summary>
    void FindCheckPoints()
    {
        LevelWalls = LevelCheckPoints.GetComponentsInChildren<Transform>();
        LevelPoints = new List<Transform>();
        int i = 1;
        foreach (Transform level in LevelWalls)
        {
            if (level.name == "Level" + i)
            {
                LevelPoints.Add(level);
                i++;
            }
        }
        foreach(Transform level in LevelPoints)
        {
            level.gameObject.SetActive(false);
        }
        // All groups are hidden first, then only the current level's group is shown.
        LevelPoints[PlayerPrefs.GetInt("ParkingPlace") - 1].gameObject.SetActive(true);

        LevelCp = LevelPoints[PlayerPrefs.GetInt("ParkingPlace") - 1].GetComponentsInChildren<Transform>();
        LevelPoints = new List<Transform>();

        foreach (Transform level in LevelCp)
        {
            if (level.name == "CheckPoint")
            {
                LevelPoints.Add(level);
            }
        }
        foreach (Transform level in LevelPoints)
        {
            level.gameObject.SetActive(false);
        }
        // Every checkpoint of the level is hidden and only the one at IndexOfCheckPoints, 0 after
        // Start, is shown.
        LevelPoints[IndexOfCheckPoints].gameObject.SetActive(true);
    }

    /// <summary>
    /// Same name-in-order scan as FindCheckPoints, applied to the parking spots, leaving only this
    /// level's spot active.
    /// </summary>
    void FindParkPoints()
    {
        ParkPoints = ParkingPlace.GetComponentsInChildren<Transform>();
        ParkObj = new List<Transform>();
        int i = 1;
        foreach (Transform level in ParkPoints)
        {
            if (level.name == "Level" + i)
            {
                ParkObj.Add(level);
                i++;
            }
        }
        foreach (Transform level in ParkObj)
        {
            level.gameObject.SetActive(false);
        }
        ParkObj[PlayerPrefs.GetInt("ParkingPlace") - 1].gameObject.SetActive(true);

    }

    void Update()
    {
        int minutes = TimeS / 60;
        int seconds = TimeS % 60;
        // Example: TimeS 125 gives 2 and 5, shown as "02:05".
        Timer.text = minutes.ToString("00") + ":" + seconds.ToString("00");

        if (Park)
        {
            ParkingBarShow.SetActive(true);
            parkingProgress = 0;
            ParkingBar.fillAmount = parkingProgress / 100f;
            StartCoroutine("PTimer");
            Park = false;
        }
    }

    IEnumerator PTimer()
    {
        while (true)
        {
            // WaitForSeconds runs on scaled time, so the bar stops filling while pause sets
            // timeScale to 0. At timeScale 1 it takes 100 steps of 0.02 s, about two seconds.
            yield return new WaitForSeconds(0.02f);
            parkingProgress = parkingProgress +1;
            ParkingBar.fillAmount = parkingProgress / 100f;
            // parkingProgress only moves in whole steps of 1, so fillAmount becomes exactly 1 at
            // 100, and this exact compare works.
            if (ParkingBar.fillAmount == 1)
            {
                GameObject go = GameObject.Find("forSound");
                BGSound sn = go.GetComponent<BGSound>();
                sn.bgStop();
                sn.playAreaStop();
                sn.CarEngineStop();
                ParkingBarShow.SetActive(false);
                GetComponent<GameOver>().gameover();
                // Runs after GameOver.gameover, so ParkingPlace still holds the level just played
                // during that call.
                levelUpValueSet();
                StopCoroutine("GoTimer");
                StopCoroutine("PTimer");

            }
        }
    }
			

    IEnumerator GoTimer()
    {
        while (true)
        {
            // Also scaled time, so the level clock and ScoreL stop while paused.
            yield return new WaitForSeconds(1);
            TimeS++;
			ScoreL--;
        }
    }
		
	/// <summary>
	/// Same shutdown as GameOver but without the crash animation; it waits two seconds, then hides
	/// the checkpoint notice and shows the failed panel.
	/// </summary>
	IEnumerator GameOverLevel()
	{
        GameObject go = GameObject.Find("forSound");
        BGSound sn = go.GetComponent<BGSound>();
        sn.bgStop();
        sn.playAreaStop();
        sn.CarEngineStop();

        GameObject go1 = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
        add.showIV();

        StopCoroutine("GoTimer");

		GetComponent<CarCamera>().height=8;
		GetComponent<CarCamera>().speed = 0.02f;
		yield return new WaitForSeconds(2);
		ClearAllChecPoints.enabled = false;
		LevelFailedAlert.enabled = true;
		StartCoroutine("BestTimer");
		StartCoroutine("TargetTimer");
		StartCoroutine("ScoreTimer");
		StopCoroutine("GameOverLevel");
	}

	/// <summary>
	/// Ends the level as a crash. The timer stops at once and the camera is set to height 8 and
	/// speed 0.02 before the Crashed animation plays; Failed shows the panel two seconds later.
	/// </summary>
	public void GameOver()
	{
        GameObject go = GameObject.Find("forSound");
        BGSound sn = go.GetComponent<BGSound>();
        sn.bgStop();
        sn.playAreaStop();
        sn.CarEngineStop();

        GameObject go1 = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
        add.showIV();

        StopCoroutine("GoTimer");

		GetComponent<CarCamera>().height=8;
		GetComponent<CarCamera>().speed=0.02f;
		Crashed.enabled = true;
		Crashed.GetComponent<Animation>().Play();
		StartCoroutine("Failed");
	}

	IEnumerator Failed()
	{
		yield return new WaitForSeconds(2);
		Crashed.enabled=false;
		LevelFailedAlert.enabled=true;
		StartCoroutine("BestTimer");
		StartCoroutine("TargetTimer");
		StartCoroutine("ScoreTimer");
		StopCoroutine("Failed");
	}

	IEnumerator TargetTimer()
	{
		// Counts up for display. Example: targetTime 104 gives 1 and 44, shown as "00:", then
		// "01:00" to "01:44". With under a minute the first loop is skipped.
		int minutes = targetTime / 60;
		int seconds = targetTime % 60;

		for(int i = 0;i<minutes ;i++)
		{
			yield return new WaitForSeconds(0.1f);
			TargetTime.text = i.ToString("00")+":";
		}
		for(int i=0;i<=seconds; i++)
		{
			yield return new WaitForSeconds(0.01f);
			TargetTime.text=minutes.ToString("00")+":"+i.ToString("00");
		}
		StopCoroutine("TargetTimer");
	}

	IEnumerator BestTimer()
	{
        // The key is "BestTime" followed by the level number, e.g. "BestTime7"; a key never saved
        // reads 0 and shows "00:00".
        int v = PlayerPrefs.GetInt("ParkingPlace");
        string d = string.Empty + v;
        int bT = PlayerPrefs.GetInt("BestTime" + d);
        int minutes = bT / 60;
		int seconds = bT % 60;
		
		for (int i = 0;i<minutes ;i++)
		{
			yield return new WaitForSeconds(0.1f);			
			BestTime.text=i.ToString("00")+":";
		}
		for (int i=0;i<=seconds; i++)
		{
			yield return new WaitForSeconds(0.01f); 
			BestTime.text= minutes.ToString("00")+":"+i.ToString("00");
		}
		StopCoroutine("BestTimer");
	}

	IEnumerator ScoreTimer()
	{
        // Counts up in steps of 112, then shows the exact value. Example: TimeS 10 gives 710,
        // shown as 0, 112 up to 672, then 710.
        float scoreH = TimeS * 71f;
		for (int i=0;i<=scoreH; i+=112)
		{
			yield return new WaitForSeconds(0.01f); 
			Score.text=i.ToString();
		}
		Score.text=scoreH.ToString();
		StopCoroutine("ScoreTimer");
		// The camera is disabled only after the score count has finished.
		GetComponent<CarCamera>().enabled=false;
	}

	public void pause()
	{
		ClickSound();
		// Freezing time also stops every coroutine above that waits on WaitForSeconds.
		Time.timeScale = 0;
		Pause_Alert.enabled=true;
	}

	public void RetryClick() 
	{
		ClickSound();
		// ParkingPlace was already moved forward by levelUpValueSet on success, so retry steps
		// back one. When level 20 was played the value was never moved forward, so it is reloaded
		// as it is.
		int level = PlayerPrefs.GetInt ("ParkingPlace");
        if (GetComponent<GameOver>().playedLevel < 20)
        {
            level = level - 1;
            PlayerPrefs.SetInt("ParkingPlace", level);
            // Reloading the scene runs Start again, which reads the adjusted ParkingPlace.
            Application.LoadLevel("PlayArea");
        }
        else
        {
            Application.LoadLevel("PlayArea");
        }
	}

	public void MoreGame() 
	{
		ClickSound();
        GameObject go1 = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
        add.MoreGamesLink();
	}

	/// <summary>
	/// Only Sensitivity_Alert is hidden here; Resume closes the pause panel.
	/// </summary>
	public void close()
	{
		ClickSound();
		Time.timeScale = 1;
		Sensitivity_Alert.enabled=false;
	}

	public void sensitivity()
	{
		ClickSound();
		Time.timeScale = 0;
		Sensitivity_Alert.enabled=true;
	}
		

	public void button ()
	{
		ClickSound();
		// SetControl sets these same textures again from the new Controller value, along with the
		// steering images.
		ButtonB.texture = ButtonT[0]; 
		SteeringB.texture = SteeringT[1]; 
		TiltB.texture = TiltT[1];
		PlayerPrefs.SetInt("Controller",2);
		SetControl();
	}

	public void tile() 
	{
		ClickSound();
		ButtonB.texture = ButtonT [1];
		SteeringB.texture = SteeringT [1];
		TiltB.texture = TiltT [0];
		PlayerPrefs.SetInt ("Controller", 1);
		SetControl ();
	}


	public void stearing() 
	{
		ClickSound();
		ButtonB.texture = ButtonT [1];
		SteeringB.texture = SteeringT[0];
		TiltB.texture = TiltT [1];
		PlayerPrefs.SetInt ("Controller", 0);
		SetControl ();
	}

	/// <summary>
	/// Sound and rate-us panels switch places: showing one hides the other.
	/// </summary>
	public void sound()
	{
		ClickSound();
		Sound_Alert.enabled=true;
		RateUs_Alert.enabled=false;
	}

	public void rateus()
	{
		ClickSound();
		Sound_Alert.enabled=false;
		RateUs_Alert.enabled=true;
	}

	public void closeall()
	{
		ClickSound();
		Sound_Alert.enabled=false;
		RateUs_Alert.enabled=false;
	}


	public void RateYesClick()
	{
		ClickSound();
		RateUs_Alert.enabled=false;

        GameObject go1 = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
        add.RateUsLink();
	}
	public void RateNoClick()
	{
		ClickSound();
		RateUs_Alert.enabled=false;
	}

	public void home() 
	{
		ClickSound();
        GameObject go1 = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
        add.showIV();
         
		// Loads the splash scene right after the showIV call, with no wait.
		Application.LoadLevel ("splash");
	}

	public void choose_level() 
	{
		ClickSound();
		// Saves SelectLevel as 1 before loading the level-select scene.
		PlayerPrefs.SetInt("SelectLevel", 1);
		Application.LoadLevel ("Select_level");
	}
	
	public void Resume()
	{
		ClickSound();
		Time.timeScale = 1;
		Pause_Alert.enabled=false;
	}

	public void restart()
	{
		ClickSound();
		// Unlike RetryClick, ParkingPlace is not stepped back, so after a win this loads the next
		// stored level.
		Application.LoadLevelAsync("PlayArea");
	}

	public void GearClick()
	{
		ClickSound();
		// Pivot y moves -0.5, 0.5, 1.5, 0.5 for GB 1, 2, 3 and 0, so the knob goes to one end,
		// back to the middle, to the other end and back. GB 0 and 2 both show the middle.
		if (GB == 0) 
		{
			GearMiddle.rectTransform.pivot = new Vector2 (0.2f, -0.5f);
			GB = 1;
			UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().reverse = GB;
		} 
		else if (GB == 1) 
		{
			GearMiddle.rectTransform.pivot = new Vector2 (0.2f, 0.5f);
			GB = 2;
			UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().reverse = GB;
		}
		else if (GB == 2) 
		{
			GearMiddle.rectTransform.pivot = new Vector2 (0.2f, 1.5f);
			GB = 3;
			UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().reverse = GB;
		}
		else if (GB == 3) 
		{
			GearMiddle.rectTransform.pivot = new Vector2 (0.2f, 0.5f);
			GB = 0;
			UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().reverse = GB;
		}
	}

	public void LeftClickSensivity()
	{
		ClickSound();
            // Example: SensivityNo 3 turns slot 3 off and becomes 2. Slot 0 can never be turned
            // off here.
            if (SensivityNo > 0)
            {
                SensivityR[SensivityNo].texture = SensivityOffT;
			SensivityNo = SensivityNo - 1;
			PlayerPrefs.SetInt("Sensivity",SensivityNo);
			UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().Sensivity();

            }
       

	}

	public void RightClickSensivity()
	{
		ClickSound();

            // The index is raised first and that slot is lit, so slot N+1 turns on. The upper
            // bound keeps it inside SensivityR.
            if (SensivityNo < SensivityR.Length-1)
            {
                SensivityNo = SensivityNo + 1;
                SensivityR[SensivityNo].texture = SensivityOnT;
			PlayerPrefs.SetInt("Sensivity",SensivityNo);
			UserTruck[PlayerPrefs.GetInt("UserTruck")].GetComponent<CarDriver>().Sensivity();

            
        }
       
	}



}
