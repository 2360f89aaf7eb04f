/*
 * Runs the title screen. Start resets the settings icons, applies first-run defaults, reapplies
 * the saved music and effect choices, then calls the ad object after a short delay. Music and
 * effects each have a toggle that flips the sound and the icons and saves the choice, plus an
 * apply method that restores the choice from PlayerPrefs without saving. Buttons play a click,
 * then change scene, open or close the settings canvas, quit, or forward to the object named Add.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class splash : MonoBehaviour
{
    public Canvas setting_canvas;
    /// <summary>
    /// Each mid icon and its on/off pair stay in step: the on state shows on and mid, and the off
    /// state shows off and hides mid.
    /// </summary>
    public RawImage music_mid;
    public RawImage sound_mid;
    public RawImage music_on;
    public RawImage music_off;
    public RawImage sound_on;
    public RawImage sound_off;
    public Animation SplashAnim;

    private void Start()
    {
        setting_canvas.enabled = (false);
        

        // Icons start in the on state; the saved choice applied below may switch them off.
        music_mid.enabled = true;
        sound_mid.enabled = true;

        music_on.enabled = true;
        music_off.enabled = false;

        sound_on.enabled = true;
        sound_off.enabled = false;

        int p = PlayerPrefs.GetInt("FCheck");
        // First run only, because GetInt reads 0 for a missing FCheck. musicOnOff sees sound1 0,
        // stops the music and saves 1, but the next lines reset sound1 and soundImage to 0 while
        // allSound stays 1. VolumeONOFF below then plays music again, so a first run ends with
        // music on.
        if (p == 0)
        {
            musicOnOff();
            PlayerPrefs.SetInt("FCheck", 50);
            PlayerPrefs.SetInt("sound1", 0);
            PlayerPrefs.SetInt("soundImage", 0);
        }
        // allSound becomes 1 after any toggle, so the saved music choice is reapplied on every
        // later start.
        int imageSet = PlayerPrefs.GetInt("allSound");
        if (imageSet == 1)
        {
            VolumeONOFF();
        }

        int p1 = PlayerPrefs.GetInt("FCheck1");
        // The same first-run trace holds for effects: musicOnOff1 writes sound2 = 1, the next
        // lines reset sound2 and soundImage1 to 0, and VolumeONOFF1 then shows the effect icons as
        // on.
        if (p1 == 0)
        {
            musicOnOff1();
            PlayerPrefs.SetInt("FCheck1", 50);
            PlayerPrefs.SetInt("sound2", 0);
            PlayerPrefs.SetInt("soundImage1", 0);
        }
        int imageSet1 = PlayerPrefs.GetInt("allSound1");
        if (imageSet1 == 1)
        {
            VolumeONOFF1();
        }
        StartCoroutine("DisplayAdds");
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Waits 0.1 s of scaled time, then finds the Add object and calls showB on its
    /// GoogleMobileAdsDemoScript.
    /// </summary>
    IEnumerator DisplayAdds()
    {
        yield return new WaitForSeconds(.1f);


        GameObject go1 = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
        add.showB();
    }

    /// <summary>
    /// sound1 0 means music on. In that case this stops the background music, shows the off icon
    /// and saves sound1 and soundImage as 1; otherwise it plays the music and saves both as 0.
    /// allSound is set to 1 either way so Start reapplies the choice.
    /// </summary>
    public void musicOnOff()
    {
        ClickSound();

        int image = PlayerPrefs.GetInt("sound1");

        if (image == 0)
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.bgStop();
            controlBGMusic.playAreaStop();

            music_on.enabled = false;
            music_off.enabled = true;

            music_mid.enabled = false;

            PlayerPrefs.SetInt("sound1", 1);
            PlayerPrefs.SetInt("allSound", 1);
            PlayerPrefs.SetInt("soundImage", 1);
        }
        else
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.bgPlay();
            controlBGMusic.playAreaStop();

            music_on.enabled = true;
            music_off.enabled = false;

            music_mid.enabled = true;

            PlayerPrefs.SetInt("sound1", 0);
            PlayerPrefs.SetInt("allSound", 1);
            PlayerPrefs.SetInt("soundImage", 0);
        }
    }
    /// <summary>
    /// Restores the music state from soundImage without saving anything. A value of 1 stops the
    /// music and shows the off icons; any other value plays it and shows the on icons.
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

            music_on.enabled = true;
            music_off.enabled = false;

            music_mid.enabled = true;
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

            music_on.enabled = false;
            music_off.enabled = true;

            music_mid.enabled = false;
        }
    }
    /// <summary>
    /// Toggles effects the same way using sound2 and soundImage1. ClickSound runs first, so this
    /// press clicks according to the old sound2, and setting sound2 to 1 mutes later clicks.
    /// </summary>
    public void musicOnOff1()
    {
        ClickSound();

        int image = PlayerPrefs.GetInt("sound2");

        if (image == 0)
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.CarEngineStop();

            sound_on.enabled = false;
            sound_off.enabled = true;

            sound_mid.enabled = false;

            PlayerPrefs.SetInt("sound2", 1);
            PlayerPrefs.SetInt("allSound1", 1);
            PlayerPrefs.SetInt("soundImage1", 1);
        }
        else
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.CarEngineStop();

            sound_on.enabled = true;
            sound_off.enabled = false;

            sound_mid.enabled = true;

            PlayerPrefs.SetInt("sound2", 0);
            PlayerPrefs.SetInt("allSound1", 1);
            PlayerPrefs.SetInt("soundImage1", 0);
        }
    }
    /// <summary>
    /// Restores the effect icons from soundImage1, where 1 shows off; the car engine is stopped in
    /// both cases.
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

            sound_on.enabled = true;
            sound_off.enabled = false;

            sound_mid.enabled = true;
        }
        else
        {
            GameObject objBGMusic;
            BGSound controlBGMusic;

            objBGMusic = GameObject.Find("forSound");
            controlBGMusic = objBGMusic.GetComponent<BGSound>();
            controlBGMusic.CarEngineStop();


            sound_on.enabled = false;
            sound_off.enabled = true;

            sound_mid.enabled = false;
        }
    }

    /// <summary>
    /// sound2 1 mutes the button effect; any other value, including a missing key, plays it.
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
    // Update is called once per frame
    void Update()
    {
    }
    
    public void play()
    {
        ClickSound();
        Application.LoadLevel("Select_level");
    }
    /// <summary>
    /// Resumes the splash animation that setting stopped, then hides the settings canvas.
    /// </summary>
    public void ok()
    {
        SplashAnim.Play();
        ClickSound();
        setting_canvas.enabled = (false);
    }
    public void setting()
    {
        SplashAnim.Stop();
        ClickSound();
        setting_canvas.enabled = (true);
    }
    public void exit()
    {
        ClickSound();
        Application.Quit();
    }

    /// <summary>
    /// Looks up the Add object each time and calls MoreGamesLink on its GoogleMobileAdsDemoScript.
    /// </summary>
    public void MoreGame()
    {
        ClickSound();
        GameObject go1 = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
        add.MoreGamesLink();
    }
    /// <summary>
    /// Uses the same lookup as MoreGame but calls RateUsLink.
    /// </summary>
    public void RateUS()
    {
        ClickSound();
        GameObject go1 = GameObject.Find("Add");
        GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
        add.RateUsLink();
    }
}
