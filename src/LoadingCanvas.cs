/*
 * Loads PlayArea in the background while a timed bar fills by one percent every 0.1 s. The scene
 * activates only when the bar reaches 100, about ten seconds in.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingCanvas : MonoBehaviour {

	public Image LevelSCR;
	AsyncOperation ASY;
	 float COUNTER;
	public Text countertxt;

	// Use this for initialization
	void Start () {
		ASY = Application.LoadLevelAsync("PlayArea");
	    ASY.allowSceneActivation = false;
		StartCoroutine ("StartCounter");
	}

	IEnumerator StartCounter()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.1f);
			COUNTER++;
			LevelSCR.fillAmount = (COUNTER / 100);
			countertxt.text = ""+COUNTER +"%";
			if (COUNTER >= 100)
			{
				StopCoroutine("StartCounter");
				ASY.allowSceneActivation = true;
			}
			
		}
	}

}
