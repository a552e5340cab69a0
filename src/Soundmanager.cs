/*
 * Plays one of three clips through the AudioSource on the same GameObject, which must be added
 * beside this component.
 */
using UnityEngine;

public class Soundmanager : MonoBehaviour 
{
	public AudioClip CreamSound, BandaidSound, WaterSound;

	public void PlayCreamSound()
	{
		GetComponent<AudioSource>().PlayOneShot(CreamSound);
	}

	public void PlaybandaidSound()
	{
		GetComponent<AudioSource>().PlayOneShot(BandaidSound);
	}

	public void PlaywaterSound()
	{
		GetComponent<AudioSource>().PlayOneShot(WaterSound);
	}
}
