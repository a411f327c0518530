/*
 * Button handlers for the pause, revive and game-over panels. pauseBehaviour freezes play with
 * STOP_FLAG and spawns PausePanel; continueBehaviour undoes both. home, restart and trailer reset
 * Common and load a scene. restart clears the revive value so the run starts from 0, while trailer
 * leaves it so the score resumes. closeBehaviour turns down the revive and goes to game over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour {
	//中间层
	//parent
	public Transform parent;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void pauseBehaviour(){
		GameObject.Find("Main Camera").GetComponent<GameManager>().playEffect();
		Debug.Log ("pause");
		GameObject.Find ("pauseBtn").GetComponent<UIButton> ().enabled = false;
		// STOP_FLAG halts the GameManager, Hero and Platform updates.
		Common.STOP_FLAG = true;
		GameObject pausePanel = GameObject.Instantiate (Resources.Load ("Prefab/PausePanel"))as GameObject;
		pausePanel.transform.parent = parent;
		pausePanel.transform.localScale = new Vector3 (1, 1, 1);
		//Ads display.
		GameObject.Find("Main Camera").GetComponent<GameManager>().ShowAds();
	}
	
	public void continueBehaviour(){
		GameObject.Find("Main Camera").GetComponent<GameManager>().playEffect();
		Destroy (GameObject.Find ("PausePanel(Clone)"));
		GameObject.Find ("pauseBtn").GetComponent<UIButton> ().enabled = true;
		Common.STOP_FLAG = false;
	}

	public void homeBehaviour(){
		Debug.Log ("返回欢迎界面");
		Common.AllReset ();
		SceneManager.LoadScene("home");
	}

	public void restartBehaviour(){
		Debug.Log ("重新开始");
		//RESET
		Common.AllReset ();
		XmlManager.CreateXml ();
		// With the value at 0 the new run starts from 0, and its first failure offers a revive
		// again.
		XmlManager.UpdateRevive (0);
		SceneManager.LoadScene("game");
	}
	//I don't want to write kii's judgement into gameManager.
	public void TrailerBehaviour(){
		// Revive path: the stored score is kept, so GameManager.Start resumes from it.
		GameObject.Find("Main Camera").GetComponent<GameManager>().ShowAds();
		Common.AllReset();
		SceneManager.LoadScene("game");
	}

	public void closeBehaviour(){
		GameObject.Find("Main Camera").GetComponent<GameManager>().playEffect();
		// gameOver's checkBest resets the revive value before the revive panel is removed.
		GameObject.Find("Main Camera").GetComponent<GameManager>().gameOver();
		Destroy (GameObject.Find("Revive(Clone)"));
	}
}
