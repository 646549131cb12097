// Stand-in of the NGUI widgets (not the library): a label's text and a filled sprite's fill, kept
// for the host to read.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIFilledSprite : MonoBehaviour
{
	public float fillAmount;
}

public static class NGUITools
{
	/// <summary>min to max, both ends included.</summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
