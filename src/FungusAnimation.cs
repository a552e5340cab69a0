/*
 * Swings the object back and forth about its z axis at 10 degrees per second and spawns a
 * Fireworks copy at its pose once per forward swing.
 */
using UnityEngine;

public class FungusAnimation : MonoBehaviour 
{
	bool finalLimit;

	public GameObject Fireworks;
	public void InstantiateFireworks(Transform tr)
	{
			Instantiate(Fireworks, tr.position, tr.rotation);
	}

	void Start ()
	{
		finalLimit=true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The checks read quaternion z components, not degrees. Passing 0.18 spawns fireworks and
		// clears finalLimit, and the return swing sets the flag again once world z drops below
		// 0.05.
		if (gameObject.transform.localRotation.z <= 0.25f && finalLimit) 
		{
			gameObject.transform.Rotate(0.0f,0.0f, 10f*Time.deltaTime , Space.Self);

			if(gameObject.transform.localRotation.z>0.18)
			{
				InstantiateFireworks(this.gameObject.transform);
				finalLimit=false;
			}

		}
		
		else if (gameObject.transform.rotation.z >=-.2) 
		{
			gameObject.transform.Rotate(0.0f,0.0f, -10f*Time.deltaTime , Space.Self);
			if(gameObject.transform.rotation.z<0.05f)
				finalLimit=true;
		}
		
	}
}
