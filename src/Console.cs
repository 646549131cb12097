/*
 * Shows text on a scene object named Debug. print writes any message there; printFrame, called
 * from Update each frame, averages timeScale/deltaTime over half-second windows and writes that
 * frame rate with two decimals.
 */
using UnityEngine;

public class Console : MonoBehaviour {
	
	private GameObject _gameObject;
	private static float frames = 0;

	private static float timeleft;
	private static float accum = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		printFrame();
	}

	public static void print(string log) {
		if (GameObject.Find("Debug") != null) {
			GameObject.Find("Debug").guiText.text = log;
		}
	}
	
	public static float printFrame() {
		float fps = 0;
		// timeleft starts at 0, so the first call closes a window at once and shows a one-frame
		// figure.
		timeleft -= Time.deltaTime;
		accum += (Time.timeScale / Time.deltaTime);
		++frames;
		if( timeleft <= 0.0 )
		{
			// Example: three frames of 0.02 s at timeScale 1 give accum 150 and frames 3, so 50.00
			// is shown; the method returns 0 on every other frame.
			fps = (accum / frames);
			if (GameObject.Find("Debug") != null) {
				GameObject.Find("Debug").guiText.text = "" + fps.ToString("f2");
			}
			timeleft = 0.5f;
			accum = 0.0f;
			frames = 0.0f;
		}
		return fps;
	}
}
