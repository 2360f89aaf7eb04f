/*
 * Keeps one persistent set of audio sources for music, the play area, button clicks, checkpoints
 * and stars. Awake makes the first instance the shared Instance, destroys later copies and keeps
 * the survivor across scene loads. While liver is set, FixedUpdate maps CurentSpeed, which
 * CarDriver writes each frame, onto the engine pitch.
 */
using UnityEngine;

public class BGSound : MonoBehaviour
{

	public AudioSource BackGroundSound;
	public AudioSource BTSound;
	public AudioSource playarea1;
	public AudioSource EngineSound;
	public AudioSource BusIdle;
	public int MAXSPEED=270;
	public AudioSource StarSound;
	public AudioSource PointCollect;
	private static BGSound instance = null;
	public static BGSound Instance
	{
		get { return instance; }
	}
	void Awake() {
        if (instance != null && instance != this) {
            Destroy(this.gameObject);
            return;
        } else {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
	void Start()
	{
		
	}
	public float CurentSpeed;
	public bool liver=false;
	void FixedUpdate()
	{
		if(liver==true)
		{
			// With MAXSPEED 270, a speed of 135 gives pitch 0.5 and a speed of 270 gives 1.
			EngineSound.pitch=(CurentSpeed)/MAXSPEED;
		}
	}

	public void bgPlay()
	{
		BackGroundSound.Play();
	}
	public void bgStop()
	{
		BackGroundSound.Stop();
	}
	public void playAreaPlay()
	{
		playarea1.Play();
	}
	public void playAreaStop()
	{
		playarea1.Stop();
	}
	public void BTEffect()
	{
		BTSound.Play();
	}
	public void CarEnginePlay()
	{
		liver=true;
		BusIdle.Play();
	}
	public void CarEngineStop()
	{
		liver=false;
		BusIdle.Stop();
	}
	public void CPPlay()
	{
		PointCollect.Play();
	}
	public void StarSoundPlay()
	{
		StarSound.Play();
	}
	

}
