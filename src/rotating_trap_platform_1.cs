using UnityEngine;

/// <summary>
/// Only caches its own Collider and Renderer; it defines no behaviour of its own.
/// </summary>
public class rotating_trap_platform_1 : MonoBehaviour {

	public Collider collider;
	public Renderer renderer;

	// Use this for initialization
	void Start () {

		collider = GetComponent<Collider> ();
		renderer = GetComponent<Renderer> ();



	}

	// Update is called once per frame
	void Update () {

		



	}



}
