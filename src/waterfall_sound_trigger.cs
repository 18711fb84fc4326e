/*
 * Plays the first AudioSource on this object while something tagged Player is inside its trigger,
 * and stops it when that object leaves.
 */
using UnityEngine;

public class waterfall_sound_trigger : MonoBehaviour {

	private AudioSource waterfall_sound;

	// Use this for initialization
	void Start () {


		AudioSource [] sounds;

		sounds = GetComponents<AudioSource>();

		// Needs at least one AudioSource on the object.
		waterfall_sound = sounds[0];

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){


		if (other.gameObject.tag == "Player") {

			waterfall_sound.Play ();

		}


	}

	void OnTriggerExit(Collider other){


		if (other.gameObject.tag == "Player") {

			waterfall_sound.Stop ();

		}


	}


}
