using UnityEngine;

public class CreameAnimation : MonoBehaviour 
{
	/// <summary>
	/// Each cream keeps its own flag, cleared once it reaches full size.
	/// </summary>
	public bool Scaleme=true;
	void LateUpdate () 
	{
		if(Scaleme)
		{
			// Grows 10 units per second toward (1,1,1), so from zero it takes about 0.1 seconds.
			transform.localScale = Vector3.MoveTowards (transform.localScale, Vector3.one, Time.deltaTime * 10f);

			if(transform.localScale == Vector3.one)

			{
				Scaleme=false;
			}
		}

	
	}
}
