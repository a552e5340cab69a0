/*
 * Treatment tools react to contact here, and the name of the host object decides the role. A tool
 * snaps its parent to a fixed spot for the target it touched, stops dragging through
 * DragObject.stopmoving and asks the parent's DragObject to release it. Treated targets are faded
 * in LateUpdate through the shared obj field, and desobj or desinj picks the fade. Finished tasks
 * raise AllTaskCompleted.
 */
using UnityEngine;
using System.Collections;


public class OnTrigger : MonoBehaviour 
{
	/// <summary>
	/// Static, so every instance adds to the same count, and this class never resets it.
	/// </summary>
	public static int AllTaskCompleted=0;
	public Sprite PluckerSprite;
	public GameObject[] ParticlesObj;
	bool injectionPicked = false;

	/// <summary>
	/// desobj fades slowly and tints child 0 too. desinj fades three times faster and counts a task
	/// when done. If both are set, desobj is checked first.
	/// </summary>
	bool desobj=false, desinj=false;
	GameObject obj;

	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (this.gameObject.name == "injection") 
		{
			
			if (other.gameObject.tag == "mark")
			{
				DragObject.stopmoving=true;
				
				if(other.gameObject.name == "m1")
				{	
					// The coordinates are local to the parent's own parent, one set per mark. An
					// unknown mark name leaves the position alone but still starts the release.
					transform.parent.localPosition = new Vector3(1.291f , 3.223f, transform.parent.localPosition.z);
				}
				else if(other.gameObject.name == "m2")
				{
					
					transform.parent.localPosition = new Vector3(2.773f , 0.737f, transform.parent.localPosition.z);
				}
				else if(other.gameObject.name == "m3")
				{
					transform.parent.localPosition = new Vector3(-2.14f , -2.91f, transform.parent.localPosition.z);
				}
				
				else if(other.gameObject.name == "m4")
				{
					transform.parent.localPosition = new Vector3(1.735f , 0.755f, transform.parent.localPosition.z);
				}
				
				
				obj=other.gameObject;
				desinj=true;
				// The coroutine is started by name with argument 3, so it must match a coroutine
				// method on DragObject.
				transform.parent.gameObject.GetComponent<DragObject>().StartCoroutine("ReleaseInjection",3);
				
			}
		}
		
		else if(this.gameObject.name == "plucker")
		{
			
			if (other.gameObject.tag == "Pin")
			{
				DragObject.stopmoving=true;
				transform.parent.gameObject.GetComponent<SpriteRenderer> ().sprite=PluckerSprite;
				if(other.gameObject.name == "pin 1")
				{	
					transform.parent.localPosition = new Vector3(0.915f , 4.59f, transform.parent.localPosition.z);
				}
				else if(other.gameObject.name == "pin 2")
				{
					
					transform.parent.localPosition = new Vector3(3.057f , -2.61f, transform.parent.localPosition.z);
				}
				else if(other.gameObject.name == "pin 3")
				{
					transform.parent.localPosition = new Vector3(2.701f , 2.72f, transform.parent.localPosition.z);
				}
				
				else if(other.gameObject.name == "pin 4")
				{
					transform.parent.localPosition = new Vector3(0.85f , 2.58f, transform.parent.localPosition.z);
				}
				
				
				// The pin itself is handed over, so DragObject decides what happens to it.
				transform.parent.gameObject.GetComponent<DragObject>().ReleasePlucker(other.gameObject);
			}
		}
		
		
		else if(this.gameObject.name == "orange-tube")
		{
			if (other.gameObject.tag == "greenfungus")
			{	
				// Destroys whatever obj still holds, such as an earlier target mid-fade, before
				// obj is reused for this fungus.
				if(obj!=null){
					Debug.Log("yesyes"+obj.name);
					Destroy(obj);
				}

			
				if(other.gameObject.name == "fungus b")
				{
					
					other.gameObject.transform.FindChild("blue cream").gameObject.SetActive(true);
				}
				else if(other.gameObject.name == "fungus b2")
				{
					other.gameObject.transform.FindChild("blue cream").gameObject.SetActive(true);
				}
				
				GameObject.Find ("SoundManager").GetComponent<Soundmanager> ().PlayCreamSound ();
				// Disabling the collider stops repeat triggers, so each fungus counts only once.
				other.enabled=false;
				AllTaskCompleted++;
				desobj=true;
				obj=other.gameObject;
			}
		}
		
		else if(this.gameObject.name == "blue-tube")
		{
			if (other.gameObject.tag == "redfungus")
			{
				
				// Only these two names reveal a cream child, but any redfungus is still faded and
				// counted.
				if(other.gameObject.name == "allergy")
				{
					
					other.gameObject.transform.FindChild("cream").gameObject.SetActive(true);
				}
				else if(other.gameObject.name == "allergy 2")
				{
				
					other.gameObject.transform.FindChild("cream").gameObject.SetActive(true);
				}
				if(obj!=null){
					Destroy(obj);
				}

				desobj=true;
				obj=other.gameObject;
				other.enabled=false;
				AllTaskCompleted++;
				GameObject.Find ("SoundManager").GetComponent<Soundmanager> ().PlayCreamSound ();
			}
		}
		
		else if(this.gameObject.name == "bandaid")
		{
			if (other.gameObject.tag == "cut")
			{
				DragObject.stopmoving=true;
				if(other.gameObject.name == "cut 1")
				{
					other.gameObject.transform.FindChild("bandaid").gameObject.SetActive(true);
				}
				if(other.gameObject.name == "cut 2")
				{
					other.gameObject.transform.FindChild("bandaid").gameObject.SetActive(true);
				}
				if(other.gameObject.name == "cut 3")
				{
					other.gameObject.transform.FindChild("bandaid").gameObject.SetActive(true);
				}
				// The cut must carry a PolygonCollider2D. Turning it off keeps the same cut from
				// counting twice.
				other.transform.GetComponent<PolygonCollider2D>().enabled=false;
				transform.parent.gameObject.GetComponent<DragObject>().StartCoroutine("ReleaseObject",3);
				AllTaskCompleted++;
				GameObject.Find ("SoundManager").GetComponent<Soundmanager> ().PlaybandaidSound ();
				
				
				
			}
		}
	}
	
	

	void OnTriggerStay2D(Collider2D other)
	{
		// This runs on every physics step during overlap. At a step of 0.02, alpha goes from 1 to
		// 0.98, and it takes about 115 steps to reach 0.1.
		if (this.gameObject.name == "water-spray") 
		{
			if (other.gameObject.tag == "dirt")
			{
				GameObject.Find ("SoundManager").GetComponent<Soundmanager> ().PlaywaterSound ();
				// ParticlesObj needs at least one entry, and the first one is turned on.
				ParticlesObj[0].SetActive(true);
				Color tempCol = other.gameObject.GetComponent<SpriteRenderer> ().color;

				tempCol.a = Mathf.Lerp (tempCol.a, 0.0f, Time.deltaTime);

				other.gameObject.GetComponent<SpriteRenderer> ().color = tempCol;

					if(tempCol.a <=0.1f)
					{
						AllTaskCompleted++;
						// Destroying the object at the threshold stops further Stay calls, so the
						// dirt counts once.
						Destroy(other.gameObject);
					}
				}
			}
	}



	/// <summary>
	/// Waits two seconds, then destroys obj and counts a task.
	/// </summary>
	IEnumerator DestroyOther(GameObject obj)
	{
		yield return new WaitForSeconds(2f);
		Destroy(obj);
		AllTaskCompleted++;
		StopCoroutine("DestroyOther");
		
	}

	
	
	void LateUpdate () 
	{
		if (desobj) 
		{
			if (obj != null)
			{
				Color tempCol = obj.gameObject.GetComponent<SpriteRenderer>().color;
				
				// The lerp scales alpha by (1 - deltaTime) each frame. For example, at deltaTime
				// 0.016, alpha goes from 0.5 to 0.492.
				tempCol.a = Mathf.Lerp(tempCol.a, 0.0f, Time.deltaTime);
				
				obj.gameObject.GetComponent<SpriteRenderer>().color = tempCol;
				
				// The faded object needs a child at index 0 with a SpriteRenderer, such as the
				// revealed cream, which then fades along with it.
				obj.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = tempCol;
				
				if(tempCol.a <=0.1f)
				{
					desobj=false;
					Destroy(obj);
				}
			}
		}
		else if(desinj)
		{
			if(obj!=null)
			{
				Color tempCol = obj.gameObject.GetComponent<SpriteRenderer>().color;
				
				// At deltaTime 0.016 the factor is 0.048, so alpha goes from 1 to 0.952.
				tempCol.a = Mathf.Lerp(tempCol.a, 0.0f, Time.deltaTime * 3f);
				
				obj.gameObject.GetComponent<SpriteRenderer>().color = tempCol;
				
				if(tempCol.a <=0.1f)
				{
					// The injection task is counted when its mark finishes fading, not at the
					// moment of contact.
					AllTaskCompleted++;
					desinj=false;
					Destroy(obj);
				}
			}
		}
	}
}
