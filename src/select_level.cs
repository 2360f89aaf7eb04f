/*
 * Drives the level selection screen. On Start it seeds the unlocked level count on the first run,
 * may reapply the saved sound settings, then hides lock icons, sets star textures and shows high
 * scores for each unlocked level. The Level buttons store the chosen level under ParkingPlace and
 * load the Loading scene only when that level is unlocked. next1 and previous1 slide between two
 * panels and lock the arrow buttons for a second. State is read from and written to PlayerPrefs,
 * and sound calls go through the BGSound component on the forSound object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class select_level : MonoBehaviour
{
    /// <summary>
    /// Per-level arrays are indexed by level minus one, and each must hold at least unlockLevel
    /// entries, because the setup loops in Start index them up to that count.
    /// </summary>
    public RawImage[] StarImg;
    /// <summary>
    /// Indexed by a level's stored StarScore value, so there must be an entry for every score that
    /// can be saved.
    /// </summary>
    public Texture[] StarSetImg;
    public RawImage[] LockImg;
    public Animation Panel1;
    public Animation Panel2;
    public Button Left;
    public Button Right;
    /// <summary>
    /// Which panel is in view, 0 or 1. It starts at 0 because the int field is unset.
    /// </summary>
    private int shownPanel;
    public Text[] HighScore;

    private void Start()
    {
        // Restores normal time so the WaitForSeconds in DisableButton elapses; with a time scale
        // of 0 the arrow buttons would stay disabled.
        Time.timeScale = 1f;
        // GetInt returns 0 for a missing key, so this block runs only until the marker is written.
        // It sets unlockLevel to 1 once and never resets it on later visits.
        if (PlayerPrefs.GetInt("123456") == 0)
        {
            PlayerPrefs.SetInt("unlockLevel", 1);
            PlayerPrefs.SetInt("123456", 100);
        }
        // When the SelectLevel flag is 1, the saved music and effect choices are applied once, and
        // the flag is cleared so later visits skip this step.
        if (PlayerPrefs.GetInt("SelectLevel") == 1)
        {
            VolumeONOFF();
            VolumeONOFF1();
            PlayerPrefs.SetInt("SelectLevel",0);
        }

        // Each of these loops up to unlockLevel, which the first-run block above sets to 1, so a
        // new player sees level 1 open.
        setLockTexture();
        setStars();
        setScore();
    }

    /// <summary>
    /// Applies the saved music choice. soundImage 1 means music off; any other value, including a
    /// missing key, starts the background track. Both branches stop the play area sound and the car
    /// engine.
    /// </summary>
    public void VolumeONOFF()
    {
        int imageSet = PlayerPrefs.GetInt("soundImage");

        if (imageSet != 1)
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.bgPlay();
            controlBGMusic.playAreaStop();
            controlBGMusic.CarEngineStop();
        }
        else
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.bgStop();
            controlBGMusic.playAreaStop();
            controlBGMusic.CarEngineStop();
        }
    }
    /// <summary>
    /// Stops the car engine sound whatever value soundImage1 holds.
    /// </summary>
    public void VolumeONOFF1()
    {
        int imageSet = PlayerPrefs.GetInt("soundImage1");

        if (imageSet != 1)
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.CarEngineStop();
        }
        else
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.CarEngineStop();
        }
    }

    /// <summary>
    /// Plays the button effect unless sound2 is 1. A missing key reads 0, so clicks sound by
    /// default.
    /// </summary>
    void ClickSound()
    {

        int image = PlayerPrefs.GetInt("sound2");

        if (image != 1)
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.BTEffect();
        }
    }

    /// <summary>
    /// Hides the lock icons of levels 1 to unlockLevel. For example, unlockLevel 3 hides LockImg[0]
    /// to LockImg[2] and leaves the rest shown.
    /// </summary>
    void setLockTexture()
    {
        int lev = PlayerPrefs.GetInt("unlockLevel");

        for (int i = 0; i < lev; i++)
        {
            LockImg[i].enabled = false;
        }
    }
    /// <summary>
    /// Level n reads the key "HighScore" + n, so index 0 reads HighScore1. Labels of locked levels
    /// keep their scene text.
    /// </summary>
    void setScore()
    {
        int lev = PlayerPrefs.GetInt("unlockLevel");

        for (int i = 0; i < lev; i++)
        {
            HighScore[i].text = PlayerPrefs.GetInt("HighScore"+(i+1)).ToString();
        }
    }
    /// <summary>
    /// Picks each unlocked level's texture by its StarScore value. For example, StarScore2 = 3
    /// gives StarImg[1] the texture StarSetImg[3], and a level with no stored score reads 0 and
    /// gets StarSetImg[0].
    /// </summary>
    void setStars()
    {
        int lev = PlayerPrefs.GetInt("unlockLevel");

        for (int i = 0; i < lev; i++)
        {
            int set = PlayerPrefs.GetInt("StarScore" + (i + 1));
            StarImg[i].texture = StarSetImg[set];

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Loads the Loading scene with whatever ParkingPlace is already stored, without changing it.
    /// </summary>
    public void next()
    {
        ClickSound();
        Application.LoadLevel("Loading");
    }

    public void back()
    {
        ClickSound();
        Application.LoadLevel("splash");
    }
    /// <summary>
    /// Level 1 loads without checking unlockLevel. ParkingPlace goes to PlayerPrefs, so it is still
    /// readable after the scene change.
    /// </summary>
    public void Level1()
    {
        ClickSound();
        PlayerPrefs.SetInt("ParkingPlace", 1);
        Application.LoadLevel("Loading");
    }
    /// <summary>
    /// Levels 2 to 20 follow one pattern: level n loads only when unlockLevel is at least n, and
    /// otherwise the press only plays the click. For example, unlockLevel 4 lets Level4 through and
    /// ignores Level5.
    /// </summary>
    public void Level2()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 2)
        {
            PlayerPrefs.SetInt("ParkingPlace", 2);
            Application.LoadLevel("Loading");
        }
    }
    public void Level3()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 3)
        {
            PlayerPrefs.SetInt("ParkingPlace", 3);
            Application.LoadLevel("Loading");
        }
    }
    public void Level4()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 4)
        {
            PlayerPrefs.SetInt("ParkingPlace", 4);
            Application.LoadLevel("Loading");
        }
    }
    public void Level5()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 5)
        {
            PlayerPrefs.SetInt("ParkingPlace", 5);
            Application.LoadLevel("Loading");
        }
    }
    public void Level6()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 6)
        {
            PlayerPrefs.SetInt("ParkingPlace", 6);
            Application.LoadLevel("Loading");
        }
    }
    public void Level7()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 7)
        {
            PlayerPrefs.SetInt("ParkingPlace", 7);
            Application.LoadLevel("Loading");
        }
    }
    public void Level8()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 8)
        {
            PlayerPrefs.SetInt("ParkingPlace", 8);
            Application.LoadLevel("Loading");
        }
    }
    public void Level9()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 9)
        {
            PlayerPrefs.SetInt("ParkingPlace", 9);
            Application.LoadLevel("Loading");
        }
    }
    public void Level10()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 10)
        {
            PlayerPrefs.SetInt("ParkingPlace", 10);
            Application.LoadLevel("Loading");
        }
    }
    public void Level11()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 11)
        {
            PlayerPrefs.SetInt("ParkingPlace", 11);
            Application.LoadLevel("Loading");
        }
    }
    public void Level12()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 12)
        {
            PlayerPrefs.SetInt("ParkingPlace", 12);
            Application.LoadLevel("Loading");
        }
    }
    public void Level13()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 13)
        {
            PlayerPrefs.SetInt("ParkingPlace", 13);
            Application.LoadLevel("Loading");
        }
    }
    public void Level14()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 14)
        {
            PlayerPrefs.SetInt("ParkingPlace", 14);
            Application.LoadLevel("Loading");
        }
    }
    public void Level15()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 15)
        {
            PlayerPrefs.SetInt("ParkingPlace", 15);
            Application.LoadLevel("Loading");
        }
    }
    public void Level16()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 16)
        {
            PlayerPrefs.SetInt("ParkingPlace", 16);
            Application.LoadLevel("Loading");
        }
    }
    public void Level17()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 17)
        {
            PlayerPrefs.SetInt("ParkingPlace", 17);
            Application.LoadLevel("Loading");
        }
    }
    public void Level18()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 18)
        {
            PlayerPrefs.SetInt("ParkingPlace", 18);
            Application.LoadLevel("Loading");
        }
    }
    public void Level19()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 19)
        {
            PlayerPrefs.SetInt("ParkingPlace", 19);
            Application.LoadLevel("Loading");
        }
    }
    public void Level20()
    {
        ClickSound();
        int check = PlayerPrefs.GetInt("unlockLevel");
        if (check >= 20)
        {
            PlayerPrefs.SetInt("ParkingPlace", 20);
            Application.LoadLevel("Loading");
        }
    }

    /// <summary>
    /// shownPanel tracks which of the two panels is shown (0 or 1). Either button flips it and plays
    /// the matching slide animations.
    /// </summary>
    public void next1()
    {
        ClickSound();
        if (shownPanel == 0)
        {
            Panel1.Play("Panel1Left");
            Panel2.Play("Panel2Left");
            shownPanel = 1;
        }
        else
        {
            Panel1.Play("Panel1Right");
            Panel2.Play("Panel2Right");
            shownPanel = 0;
        }

        // Locks both arrows for one second, so repeated presses cannot start another slide before
        // that second ends.
        StartCoroutine("DisableButton");
    }

    /// <summary>
    /// Gives the same result as next1 for each value of shownPanel: from 1 it slides right to panel
    /// 0, and from 0 it slides left to panel 1. Only the order of the two Play calls differs.
    /// </summary>
    public void previous1()
    {
        ClickSound();
        if (shownPanel == 1)
        {
            Panel2.Play("Panel2Right");
            Panel1.Play("Panel1Right");
            shownPanel = 0;
        }
        else
        {
            Panel2.Play("Panel2Left");
            Panel1.Play("Panel1Left");
            shownPanel = 1;
        }
        StartCoroutine("DisableButton");
    }

    /// <summary>
    /// The one-second wait uses scaled time, which Start sets to 1.
    /// </summary>
    IEnumerator DisableButton()
    {
        Left.interactable = false;
        Right.interactable = false;
        yield return new WaitForSeconds(1f);
        Left.interactable = true;
        Right.interactable = true;
        StopCoroutine("DisableButton");
    }

    /// <summary>
    /// Goes to the choosecar scene, unlike back, which goes to splash.
    /// </summary>
    public void SelectLevelBackClick()
    {
        ClickSound();
        Application.LoadLevel("choosecar");
    }
}
