/*
 * Lets a tool follow mouse drags and later return home: Start records the resting position and
 * sprite, OnMouseDrag moves the tool unless the shared stopmoving flag is set, and ReleaseObject
 * waits, restores both and clears the flag so every tool can move again.
 */
using UnityEngine;
using System.Collections;

public class DragObject : MonoBehaviour 
{
	// Set while a tool snaps onto its spot: no tool moves.
	public static bool stopmoving=false;
	Vector3 startPosition;
	Sprite startSprite;

	void Start()
	{
		startPosition = transform.localPosition;
		startSprite = GetComponent<SpriteRenderer>().sprite;
	}

	void OnMouseDrag()
	{
		if (!stopmoving)
		{
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(point.x, point.y, transform.position.z);
		}
	}

	public void ReleasePlucker(GameObject pin)
	{
		transform.GetChild(0).GetComponent<OnTrigger>().StartCoroutine("DestroyOther", pin);
		StartCoroutine("ReleaseObject", 3);
	}

	IEnumerator ReleaseInjection(int seconds)
	{
		return ReleaseObject(seconds);
	}

	IEnumerator ReleaseObject(int seconds)
	{
		yield return new WaitForSeconds(seconds);
		transform.localPosition = startPosition;
		GetComponent<SpriteRenderer>().sprite = startSprite;
		stopmoving = false;
	}
}
