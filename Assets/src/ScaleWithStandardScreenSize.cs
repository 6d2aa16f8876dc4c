/*
 * Scales uniformly when the screen is wider than height times a fixed ratio, e.g. height 1000 and
 * width 2000 give about 1.124.
 */
using UnityEngine;

public class ScaleWithStandardScreenSize : MonoBehaviour
{

	void Awake () 
    {
        float radio = 1.7786666f;
        float frameHeight = Screen.height;
        float frameWidth = Screen.width;

        float realWidth = frameHeight * radio;
        
        if (realWidth < frameWidth)
        {
            float scale = frameWidth / realWidth;
            transform.localScale = Vector3.one * scale;
        }
	}
}
