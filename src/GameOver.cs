/*
 * Scores a finished parking run and plays the level-complete screen. StartMethod must run first,
 * because it reads the level index and the target time that gameover and the animations rely on.
 * gameover then takes the run time and updates the per-level best time, high score and star
 * records in PlayerPrefs. After 1.5 s, LevelComplete shows an interstitial and starts five display
 * coroutines. Each coroutine sets its own animationDone flag when it finishes, and Update waits for
 * all five before it stops CarCamera and freezes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GameOver : MonoBehaviour
{

	
	CarCamera jsScript;
	
	public Text YourTime;
	public Text BestTime;
	public Text TargetTime;
	public Text HighScore;
	public Canvas levelcompleted;
	
	
	private int scoresecond;
	
	public RawImage stars;
	public Texture[] starsT;
	private int starscore;
	
	int tTime;
	private int scoreH;

	public int playedLevel;
	
	/// <summary>
	/// One completion flag per display coroutine: index 0 is the stars, 1 the target time, 2 your
	/// time, 3 the best time and 4 the score.
	/// </summary>
	private bool[] animationDone = new bool[5];

	public void StartMethod(){

		playedLevel = PlayerPrefs.GetInt("ParkingPlace");

		GameObject go = GameObject.Find ("MainCamera");
		playarea pa = go.GetComponent<playarea>();
		this.tTime = pa.targetTime;

		// Both the star thresholds and the score derive from this value; for example, a targetTime
		// of 70 gives 120.
		this.starscore = pa.targetTime + 50;
		levelcompleted.enabled = false;
		animationDone[0] = false;
		animationDone[1] = false;
		animationDone[2] = false;
		animationDone[3] = false;
		animationDone[4] = false;
	}

	void Update () {
		if( animationDone[0]&&animationDone[1]&&animationDone[2]&&animationDone[3]&&animationDone[4] ){
			GetComponent<CarCamera>().enabled = false;
			Time.timeScale = 0;
		}
	}

	public void gameover() {

		GameObject go = GameObject.Find ("MainCamera");
		playarea pa = go.GetComponent<playarea>();
		this.scoresecond = pa.TimeS;
		
		int min = scoresecond/60;
		int sec = scoresecond%60;
		
		YourTime.text = min.ToString("00")+":"+sec.ToString("00");

		string stp = ""+playedLevel;
		
		int bestTime = PlayerPrefs.GetInt("BestTime" + stp);
		
		// GetInt returns 0 for a missing key, so the first finish on a level always becomes the
		// best time.
		if(bestTime == 0){
			PlayerPrefs.SetInt("BestTime" + stp, scoresecond);
		}
		
		int bestScore = PlayerPrefs.GetInt("BestTime" + stp);
		
		if(scoresecond<bestScore){
			PlayerPrefs.SetInt("BestTime" + stp, scoresecond);
		}


		if(pa.ScoreL > 2){
			// The math stays integer until the float factor: starscore 120 with ScoreL 4 gives 480
			// / 2 = 240, then 240 × 3.21 = 770.4, which is cast to 770. The stored high score only
			// ever rises.
			scoreH = (int)(( starscore )*pa.ScoreL / 2*3.21f);
			
			if(scoreH > PlayerPrefs.GetInt("HighScore" + stp)){
				PlayerPrefs.SetInt("HighScore" + stp, scoreH);
			}
			
		}else{
			scoreH = (int)(( starscore )*1 / 2*3.21f);
			
			if(scoreH > PlayerPrefs.GetInt("HighScore" + stp)){
				PlayerPrefs.SetInt("HighScore" + stp, scoreH );
			}
		}

		// With starscore 120, threeStarTime is 60 and twoStarExtra is 30: a run of 60 s or less
		// earns three stars, up to 90 s earns two, and anything slower earns one. StarScore keeps
		// the level's best result, while Stars holds this run's count for StarImages.
		int threeStarTime = starscore/2;
		int twoStarExtra = threeStarTime/2;

		if(scoresecond <= threeStarTime){
			if(PlayerPrefs.GetInt("StarScore" + stp)< 3){
				PlayerPrefs.SetInt("StarScore" + stp,3);
			}
			PlayerPrefs.SetInt ("Stars",3);
		}else if (scoresecond <= threeStarTime+twoStarExtra){
			if(PlayerPrefs.GetInt("StarScore" + stp)< 2){
				PlayerPrefs.SetInt("StarScore" + stp,2);
			}
			PlayerPrefs.SetInt ("Stars",2);
		}else {
			if(PlayerPrefs.GetInt("StarScore" + stp)< 1){
				PlayerPrefs.SetInt("StarScore" + stp,1);
			}
			PlayerPrefs.SetInt ("Stars",1);
		}

		GetComponent<CarCamera>().height = 8; 
		GetComponent<CarCamera>().speed = 0.02f;
		
		StartCoroutine("LevelComplete");
	}

	IEnumerator LevelComplete(){
		// WaitForSeconds uses scaled time, so this wait and the animations all complete before
		// Update sets timeScale to 0.
		yield return new WaitForSeconds(1.5f);

		GameObject go1 = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript add = go1.GetComponent<GoogleMobileAdsDemoScript>();
		add.showIV ();

		StartCoroutine ("YourTimer");
		StartCoroutine ("StarImages");
		StartCoroutine ("BestTimer");
		StartCoroutine ("TargetTimer");
		StartCoroutine ("ScoreTimer");
		levelcompleted.enabled = true;
		StopCoroutine("LevelComplete");
	}
	
	IEnumerator StarImages(){
		
		int a = PlayerPrefs.GetInt ("Stars");
		int d = 0;
		while(d < a){
			// starsT must hold at least as many textures as the star count, which is at most
			// three.
			stars.texture = starsT[d];
			
			int v1 = PlayerPrefs.GetInt ("soundImage");
			
			if(v1 != 1) {
				GameObject go = GameObject.Find ("forSound");
				BGSound sn = go.GetComponent<BGSound> ();
				sn.StarSoundPlay ();
			}
			
			yield return new WaitForSeconds(0.7f);
			d++;
		}
		
		yield return new WaitForSeconds(2.0f);
		animationDone[0] = true;
		StopCoroutine("StarImages");
	}
	
	IEnumerator TargetTimer(){
		int minutes = tTime/60;
		int seconds = tTime%60;

		// Minutes tick every 0.1 s and show only the minute part; the seconds then count from 0 up
		// to the remainder. For example, 125 s shows "00:", "01:", then "02:00" through "02:05".
		for(int a = 0;a < minutes; a++){
			yield return new WaitForSeconds(0.1f);
			TargetTime.text = a.ToString("00")+":" ;
		}
		
		for(int b = 0;b <= seconds; b++){
			yield return new WaitForSeconds(0.01f);
			TargetTime.text = minutes.ToString("00")+":" + b.ToString("00");
		}
		animationDone[1] = true;
		StopCoroutine("TargetTimer");
	}

	//***your timer***
	IEnumerator YourTimer(){
		int minutes = scoresecond/60;
		int seconds = scoresecond%60;
		
		for(int a = 0;a < minutes; a++){
			yield return new WaitForSeconds(0.1f);
			YourTime.text = a.ToString("00")+":" ;
		}
		
		for(int b = 0;b <= seconds; b++){
			yield return new WaitForSeconds(0.01f);
			YourTime.text = minutes.ToString("00")+":" + b.ToString("00");
		}
		animationDone[2] = true;
		StopCoroutine("YourTimer");
	}

	//***best time***
		IEnumerator BestTimer(){
		
			string stp = ""+playedLevel;
			
			int bestTime = PlayerPrefs.GetInt("BestTime" + stp);
			
			int minutes = bestTime/60;
			int seconds = bestTime%60;
		for(int a = 0;a < minutes; a++){
			yield return new WaitForSeconds(0.1f);
			BestTime.text = a.ToString("00")+":" ;
		}

		for(int b = 0;b <= seconds; b++){
			yield return new WaitForSeconds(0.01f);
			BestTime.text = minutes.ToString("00")+":" + b.ToString("00");
		}
		
		animationDone[3] = true;
		StopCoroutine("BestTimer");
	}

	//***high score*****
	IEnumerator ScoreTimer(){
		// Counts up in steps of 213, so the last step usually falls short; the line after the loop
		// writes the exact value.
		for(int i = 0;i <= scoreH; i +=213){
			yield return new WaitForSeconds(0.01f);
			HighScore.text = i.ToString();
		}
		
			HighScore.text = scoreH.ToString();
		animationDone[4] = true;
		StopCoroutine("ScoreTimer");
	}
	
}
