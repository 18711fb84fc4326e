/*
 * Cycles this object's material through four water materials on a 0.7-second loop: each step
 * starts at 0, 0.2, 0.4 and 0.6 seconds.
 */
using UnityEngine;

public class water_script : MonoBehaviour {

	private float timer;
	private Renderer myRenderer;
	public Material water_color_1;
	public Material water_color_2;
	public Material water_color_3;
	public Material water_color_4;


	// Use this for initialization
	void Start () {
		myRenderer = GetComponent<Renderer> ();
		timer = 0f;
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if (timer > 0f) {

			myRenderer.material = water_color_1;


		}

		if (timer > 0.2) {

			myRenderer.material = water_color_2;


		}

		if (timer > 0.4) {

			myRenderer.material = water_color_3;


		}

		if (timer > 0.6) {

			myRenderer.material = water_color_4;


		}

		// Wraps the loop, so the fourth material shows only from 0.6 to 0.7 seconds.
		if (timer > 0.7) {

			timer = 0;


		}


	}



}
