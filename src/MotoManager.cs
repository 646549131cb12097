using UnityEngine;

public class MotoManager : MonoBehaviour {

	public GameObject front_wheel,back_wheel;

	private Transform _front,_back;

	// Use this for initialization
	void Start () {
		_front = front_wheel.transform;
		_back = back_wheel.transform;
				
	}
	
	// Update is called once per frame
	void Update () {
		// Rotate is relative, so each frame adds about 40 degrees plus the quaternion's x
		// component, which lies between -1 and 1 and is not an angle.
		_front.Rotate (_front.rotation.x + 40,0,0);
		_back.Rotate (_back.rotation.x + 40, 0, 0); // wheel
	}
}
