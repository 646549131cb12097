using UnityEngine;

/// <summary>
/// Example script showing how to attach a game object as a child to the specified slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// To which slot we want to attach.
	/// </summary>

	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

    /// <summary>
	/// Attach the specified object to this game object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// The same prefab again returns the existing child without rebuilding it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// A null prefab only removes the current child.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform myTrans = transform;

				mChild = Instantiate(mPrefab,
					myTrans.position,
					myTrans.rotation) as GameObject;
				Transform t = mChild.transform;
				// Parent first, then reset local values, so the child sits exactly on this point
				// with unit scale whatever the parent's transform.
				t.parent = myTrans;
				t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
