/*
 * Each public method sets loaded and starts an asynchronous load of one named scene;
 * MainMenuManager polls loaded to fade its background to white during the load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour {
	
	public bool loaded;
	
	public void LoadLevel1(){
		loaded = true;
		SceneManager.LoadSceneAsync("Heli");
	}

	public void LoadLevel2(){
		loaded = true;
		SceneManager.LoadSceneAsync("Heli2");
	}

	public void LoadLevel3(){
		loaded = true;
		SceneManager.LoadSceneAsync("Heli3");
	}

	public void LoadLevel4(){
		loaded = true;
		SceneManager.LoadSceneAsync("Heli4");
	}

	public void LoadCutscene(){
		loaded = true;
		SceneManager.LoadSceneAsync("Cutscene");
	}
}
