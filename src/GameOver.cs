/*
 * Fills the game-over panel with the last score and the best score, and runs the sign-up flow.
 * SignUpBehaviour opens an input panel and locks the panel buttons; OKBehaviour sends the typed
 * name to KiiManager, whose callback calls FailSignUp or DestroySignUp. On success the name is
 * saved, the best score is uploaded and the buttons are unlocked. isSign swaps the sign-up button
 * for a random greeting once a user name is stored.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	#region 页面上标签
	public UILabel over_score;
	public UILabel over_best;
	public UIInput userName;
	#endregion

	// Use this for initialization
	void Start () {
		// Common.SCORE is kept up to date by GameManager.AddScore.
		over_score.text = Common.SCORE;
		over_best.text = XmlManager.GetBest ().ToString ();
		isSign ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SignUpBehaviour(){
		GameObject.Find("Main Camera").GetComponent<GameManager>().playEffect();
		// All panel buttons are locked while the input panel is open; only DestroySignUp unlocks
		// restart and home again.
		GameObject.Find ("pauseBtn").GetComponent<UIButton> ().enabled = false;
		GameObject.Find ("restartBtn").GetComponent<UIButton> ().enabled = false;
		GameObject.Find ("homeBtn").GetComponent<UIButton> ().enabled = false;
		GameObject.Find ("SignUpBtn").GetComponent<UIButton> ().enabled = false;
		Common.STOP_FLAG = true;
		//出现输入面板
		GameObject inputBg = GameObject.Instantiate (Resources.Load ("Prefab/InputBg"))as GameObject;
		inputBg.transform.parent = GameObject.Find ("GameOver(Clone)").transform;
		inputBg.transform.localScale = new Vector3 (1, 1, 1);
		//将等待值移动到除可视面板之外
		GameObject.Find("signWait").transform.localPosition = new Vector3 (5000, 0, 0);
	}

	public void OKBehaviour(){
		GameObject.Find("Main Camera").GetComponent<GameManager>().playEffect();
		// The typed name is registered with the stored password; the result arrives later through
		// a callback.
		KiiManager.SignUpBehaviour(GameObject.Find("Label").GetComponent<UIInput>().value,XmlManager.GetPassword());
		// OK stays disabled until FailSignUp re-enables it, so only one request is in flight.
		GameObject.Find("OKBtn").GetComponent<UIButton>().enabled = false;
		//出现等待面板
		GameObject.Find ("signWait").transform.localPosition = new Vector3 (0, 0, 0);
		// Clears the message left by an earlier failed attempt.
		GameObject.Find ("failInfo").GetComponent<UILabel>().text = string.Empty;
	}

	//FailSignUp
	public void FailSignUp(){
		// Unlocks OK and hides the waiting panel so another name can be tried.
		GameObject.Find("OKBtn").GetComponent<UIButton>().enabled = true;
		//将等待值移动到除可视面板之外
		GameObject.Find("signWait").transform.localPosition = new Vector3 (5000, 0, 0);
		GameObject.Find ("failInfo").GetComponent<UILabel>().text = "It's already exist,pleasy try another one!";
	}

	//SuccessSignUp
	public void DestroySignUp(){
		//save user name
		XmlManager.CreateXml ();
		// The name is saved locally before the upload so that isSign below finds it.
		XmlManager.UpdateUser (GameObject.Find ("Label").GetComponent<UIInput> ().value,XmlManager.GetPassword());
		// With no stored URI a new score object is created; otherwise the existing one is
		// overwritten.
		KiiManager.sendScore (XmlManager.GetBest(), XmlManager.GetUri());
		isSign ();

		GameObject.Find("restartBtn").GetComponent<UIButton>().enabled = true;
		GameObject.Find("homeBtn").GetComponent<UIButton>().enabled = true;
		GameObject InputBg = GameObject.Find("InputBg(Clone)");
		InputBg.GetComponent<TweenPosition>().PlayReverse ();
		// Destroyed after 0.5 s so the reverse tween can play first.
		Destroy (InputBg, 0.5f);
	}
	//不用每次查询以判断是否登录过
	public void isSign(){
		XmlManager.CreateXml ();
		// An empty name means no sign-up yet, and the button is kept.
		if (XmlManager.GetUser() != string.Empty) {
			Destroy(GameObject.Find("SignUpBtn"));
			GameObject.Find("hello").GetComponent<UILabel>().width = 400;
			GameObject.Find ("hello").GetComponent<UILabel> ().text = RandomHello();
		}else {
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the maximum, so the opening is slot 0–4 and the closing slot
	/// 5–7; only the two chosen slots are filled. For example, 2 and 6 give "Lucky! " + name + ",
	/// It's a happy time...", and slot 4 inserts the current hour.
	/// </summary>
	public string RandomHello(){
		string[] helloList = new string[]{"","","","","","","",""};
		int randomBegin = Random.Range (0, 5);
		switch (randomBegin) {
		case 0:
			helloList[0] = "Hi! ";
			break;
		case 1:
			helloList[1] = "hello! ";
			break;
		case 2:
			helloList[2] = "Lucky! ";
			break;
		case 3:
			helloList[3] = "Wow! ";
			break;
		case 4:
			helloList[4] = "It's" + System.DateTime.Now.Hour + " O'clock now. ";
			break;
		}
		int randomEnd = Random.Range (5, 8);
		switch (randomEnd) {
		case 5:
			helloList[5] = ", What a lovely day! Isn't it?";
			break;
		case 6:
			helloList[6] = ", It's a happy time...";
			break;
		case 7:
			helloList[7] = ",I think you is the best one!";
			break;
		}
		return helloList [randomBegin] + XmlManager.GetUser () + helloList [randomEnd];
	}

}
