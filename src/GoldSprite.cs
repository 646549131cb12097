/*
 * Animates a small coin icon. Each frame it moves its pixel inset a deltaTime × 2 fraction toward
 * vB and grows it by half a pixel. It fades in by 0.03 alpha per frame until alpha reaches 1, then
 * fades out. It destroys itself once within 5 pixels of vB.
 */
using UnityEngine;

public class GoldSprite : MonoBehaviour {
	
	private Vector2 vA,vB;
	private int alphaNum = 1;
	private int goldScale = 30;
	private Color _color;
	
	// Use this for initialization
	void Start () {
		vB = new Vector2((-Screen.width/2 + Random.Range(-10 , -10)),Screen.height/2);
		// Starts as a 20×20 inset at a random height of 30–59 pixels.
		guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x-10 , Random.Range(30 , 60) , 20 , 20);
		_color = guiTexture.color;
		_color.a = 0;
	}
	
	// Update is called once per frame
	void Update () {
		vA = new Vector2(guiTexture.pixelInset.x,guiTexture.pixelInset.y);
		Vector2 vC = Vector2.Lerp(vA,vB,Time.deltaTime*2);
		float widthNum=guiTexture.pixelInset.width+0.5f;
		float heightNum=guiTexture.pixelInset.height+0.5f;
		guiTexture.pixelInset = new Rect(vC.x,vC.y,widthNum,heightNum);
		// Once alpha reaches 1 the direction flips for good, since it is never set back to +1.
		if(_color.a >= 1)alphaNum = -1;
		_color.a +=0.03f*alphaNum;
		guiTexture.color = _color;
		float distance = Vector2.Distance(vA,vB);
		if(distance < 5)
		{
			Destroy(gameObject);
		}
	}
}
