using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Public methods are meant to be called from UI events; each name must match a scene in the build
/// settings.
/// </summary>
public class SceneChanger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Controls(){

		SceneManager.LoadScene ("Controls");

	}

	public void Main_menu(){

		SceneManager.LoadScene ("main_menu");

	}

	public void Level_1(){

		SceneManager.LoadScene ("Level_1");


	}




}
