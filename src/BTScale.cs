/*
 * Each frame sizes this RectTransform to realwidth by realheight times the smaller of parent
 * width/1032 and height/600; a 2064×900 parent gives scale 1.5.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {
    public RectTransform parentsize;
    public float realwidth;
    public float realheight;
	void Update () {
        float x = (((parentsize.rect.width) / 1032));
        float x1 = (((parentsize.rect.height) / 600));
        float y = 0;
        if (x < x1)
        {
            y = x;

        }
        else
        {
            y = x1;
        }

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth * y, realheight *y);
	
	}
}
