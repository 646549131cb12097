/*
 * Sets the active state of each direct child of obj, not deeper descendants.
 */
using UnityEngine;

public class Tools : MonoBehaviour
{
		public static void ValidateChildren(GameObject obj,bool state)
		{
				foreach(Transform child in obj.transform)
				{
						child.gameObject.SetActive(state);
				}
		}
}
