/*
 * Runs one round of the bridge game: a press grows the bridge, and the release hands control to an
 * automatic phase in which check() decides whether the bridge reaches the next platform. It
 * coordinates with Hero, Platform and PlatformScript mostly through static flags on Common
 * (AUTO_FLAG, INIT_PLATFORM_FLAG, STOP_FLAG, SPEED and others). Update waits for
 * INIT_PLATFORM_FLAG, which Hero raises when it finishes walking. On success it adds a point and
 * spawns a new platform; on failure it drops the hero, then offers a revive or shows the game-over
 * panel. The revive value kept through XmlManager carries the score across a scene reload.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour
{
	public Transform Platform;
	private PlatformScript platformScript;

	public Transform Bridge;
	
	#region 左上角分数
	public UILabel scoreLabel;
	private int score;
	#endregion

	#region 小人
	public Transform Hero;
	private Hero hero;
	#endregion

	#region 桥的缩放
	private Bridge bridge;
	#endregion

	#region 按钮按下 抬起检测
	/// <summary>
	/// Set by a press that misses the pause button and cleared on release; FixedUpdate grows the
	/// bridge only while it is true.
	/// </summary>
	private bool mouseFlag;
	#endregion

	#region Test
	/// <summary>
	/// Set when check() fails and cleared right after hero.drop(), so the drop is triggered once.
	/// </summary>
	private bool overFlag;
	#endregion

	#region pause界面
	/// <summary>
	/// Cleared when a press lands on the pause button, so the matching release is swallowed instead
	/// of committing the bridge.
	/// </summary>
	private bool ActiveFlag;
	#endregion

	#region 复活按钮是否激活，激活时不判断抬起和按下flag
	/// <summary>
	/// Once set, later automatic-phase frames take the revive or game-over branch instead of
	/// scoring.
	/// </summary>
	private bool gameOverFlag;
	#endregion

	#region pauseButton.
	public Transform PauseBtn;
	#endregion

	#region 广告插屏
	private InterstitialAd interstitial;
	#endregion
	
	#region 背景音乐
	public AudioSource Music;
	#endregion

	#region 音效
	public AudioSource Effect;
	#endregion

	// Use this for initialization
	void Start () {
		platformScript = Platform.GetComponent<PlatformScript>();
		hero = Hero.GetComponent<Hero>();
		bridge = Bridge.GetComponent<Bridge>();
		
		mouseFlag = false;
		//XML初始化
		XmlManager.CreateXml();
		//当玩家从复活界面跳出来时不重置分数
		if (XmlManager.GetRevive()==-1) {
			scoreLabel.text="0";
		}else {
			scoreLabel.text = XmlManager.GetRevive().ToString();//分数
		}
		// The score is parsed back from the label so the field, the label and Common.SCORE start
		// equal.
		score = int.Parse (scoreLabel.text);
		Common.SCORE = score.ToString ();
		//玩家跳跃
		overFlag = false;
		//玩家激活
		ActiveFlag = true;
		//复活按钮启动
		gameOverFlag = false;
		//adw
		RequestInterstitial();
		//这里登入
		if (PlayerPrefs.GetString("name") != string.Empty) {
			KiiManager.LogInBehaviour(PlayerPrefs.GetString("name"),XmlManager.GetPassword());
		}
		//Music
		if (PlayerPrefs.GetInt("music")==0) {
			Music.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		//STOP在这里绑定
		if (Common.STOP_FLAG) return;
		//按下turnbridge是否被点击 //还有游戏是否退出判断
		if ((!Common.AUTO_FLAG) && Input.GetMouseButtonDown(0)) {
			//射线检测UI，判断是否点击material
			Ray ray = UICamera.currentCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// The ray is tested only against the pause button's collider, up to 20 units; a hit
			// means no bridge starts on this press.
			if (PauseBtn.GetComponent<Collider>().Raycast(ray, out hit, 20F)) {
				ActiveFlag = false;
				Debug.Log("PauseBtn");
				return;
			} else {
				Debug.Log("按下手指");
				
				mouseFlag = true;
				bridge.setVisable();
			}
		}

		//抬起turnbridge是否被点击 //还有游戏是否结束的判断
		if ((!Common.AUTO_FLAG) && Input.GetMouseButtonUp(0)) {
			// This is the release that follows a press on the pause button: restore the flag and
			// ignore it.
			if(!ActiveFlag){
				ActiveFlag = true;
				return;
			}
			// A release with no matching bridge press is ignored.
			if(!mouseFlag){
				mouseFlag = false;
				return;
			}
			Debug.Log("抬起手指");
			mouseFlag = false;
			// AUTO_FLAG blocks further presses and releases until Hero clears it at the end of the
			// scroll.
			Common.ROTATE_FLAG = true;
			Common.AUTO_FLAG = true;
			//chech()
			if (!check()) {
				overFlag = true;
				gameOverFlag = true;
				Debug.Log("---GAME OVER---");
			}
		}

		//hero控制
		if(Common.AUTO_FLAG&&Common.INIT_PLATFORM_FLAG) {
			if (overFlag) {
				hero.drop();
				overFlag = false;
			} else if(!gameOverFlag) {
				AddScore();//分数增加
				// Clearing the flag makes the success branch run once per arrival.
				Common.INIT_PLATFORM_FLAG = false;
				newPlatform();
				bridge.reset();//reset Bridge参数
			} else if (!isRevive()) {
				Revive();//出现复活界面，数据记录
				Debug.Log("跳到复活界面");
			}else{
				gameOver();
				Debug.Log("跳到失败界面");
			}
		}
	}

	/// <summary>
	/// The bridge grows at the physics rate while the press is held and the hero is not walking.
	/// </summary>
	void FixedUpdate(){
		if (!Common.HERO_WALK_FLAG) {
			if (mouseFlag){
				bridge.setWidth();
			}
		}
	}

	//New Platform
	public void newPlatform(){
		platformScript.newPlatform ();
		Common.MOVING_NEWPLATFORM_FLAG = true;
	}

	/// <summary>
	/// Example with RIVER_WIDTH 80, firstPosX 100, prePositionX 250: width 120 gives 220 ≤ 250, so
	/// it fits and the hero stops at 190; width 160 gives 260 &gt; 250, too long, so the hero walks
	/// to 260; width 50 is too short, so the hero walks to 160.
	/// </summary>
	public bool check(){
		int bridgeWidth = bridge.getWidth ();
		if (bridgeWidth > Common.RIVER_WIDTH) {
			if(platformScript.firstPosX + bridgeWidth > platformScript.prePositionX){
				Common.SHIFT_HERO = platformScript.firstPosX + bridgeWidth;
				Debug.Log("桥太长bridgeWidth=" + bridgeWidth);
				return false;
			}else{
				Debug.Log("桥刚好bridgeWidth=" + bridgeWidth);
				Common.SHIFT_HERO = platformScript.prePositionX - 60;
				return true;
			}
		}
		Debug.Log ("桥太短bridgeWidth=" + bridgeWidth);
		Common.SHIFT_HERO = platformScript.firstPosX + bridgeWidth + 10;
		return false;
	}

	//记分
	public void AddScore(){
		score++;
		scoreLabel.text = score.ToString();
		//bind the score to Common.Score
		Common.SCORE = score.ToString ();
	}
	
	/// <summary>
	/// Freezes play with STOP_FLAG, spawns the GameOver prefab under hero.Root, records a new best
	/// and requests the top 50 scores.
	/// </summary>
	public void gameOver(){
		ShowAds();
		GameObject.Find ("pauseBtn").GetComponent<UIButton> ().enabled = false;
		Common.STOP_FLAG = true;
		GameObject gameOver = GameObject.Instantiate (Resources.Load ("Prefab/GameOver"))as GameObject;
		gameOver.transform.parent = hero.Root;
		gameOver.transform.localScale = new Vector3 (0, 0, 0);
		//排名这个放在后面
		checkBest ();
		// The result arrives asynchronously and goes to the Ranking on "leaderBoard".
		KiiManager.getScoreBoard (50);
	}

	public void Revive(){
		GameObject.Find ("pauseBtn").GetComponent<UIButton> ().enabled = false;
		Common.STOP_FLAG = true;
		GameObject Revive = GameObject.Instantiate (Resources.Load ("Prefab/Revive"))as GameObject;
		Revive.transform.parent = hero.Root;
		Revive.transform.localScale = new Vector3 (0, 0, 0);
	}

	//score存入数据库
	public void checkBest(){
		//检查XML
		XmlManager.CreateXml ();
		//覆盖本地XML
		if(score > XmlManager.GetBest()){
			// A new best is always saved locally but uploaded only when a user name is stored; the
			// revive value is reset to 0 either way.
			XmlManager.UpdateBest(score);
			if(XmlManager.GetUser() != string.Empty){
				KiiManager.sendScore(XmlManager.GetBest(), XmlManager.GetUri());
			}
		}
		//置零
		XmlManager.UpdateRevive (0);
	}

	//重新登录时置零
	public bool isRevive(){
		XmlManager.CreateXml ();
		//已保存分数(复活时，分数已保存。当为True时会覆盖掉原来纪录)
		//只有复活无使用时检查数据库置零
		if (XmlManager.GetRevive () == 0) {
			//score 为0时做特殊处理，如果不处理当再次开始后直接输掉，下次复活时将会把复活纪录覆盖掉
			//score为0时做特殊处理
			if(score == 0){
				//既不复活也不保存
				XmlManager.UpdateRevive(-1);
			}else{
				//保存分数并不复活
				XmlManager.UpdateRevive(score);
			}
			// Returning false makes Update show the revive panel; the saved score lets the
			// reloaded scene resume from it, and -1 makes it restart at 0.
			return false;
		}
		// A nonzero value means the revive was already used in this run, so the value is cleared
		// and game over follows.
		XmlManager.UpdateRevive (0);
		return true;
	}

	/// <summary>
	/// Loads one interstitial at Start; ShowAds uses it as a fallback.
	/// </summary>
	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_AD_UNIT_ID";
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void ShowAds(){
		// Unity Ads is tried first; the interstitial is shown only if it has loaded, and otherwise
		// nothing is shown.
		if (Advertisement.IsReady()){
			Advertisement.Show();
		}else if (interstitial.IsLoaded()){
			interstitial.Show();
		}
	}

	//######################################
	//解决Input音效出现延迟的问题
	//采用让效果声音对象播放的方法
	public void playEffect(){
		// Same default as music: 0, or a missing key, means the effect plays.
		if (PlayerPrefs.GetInt("effect")==0) {
			Effect.Play();
		}
	}
	//######################################
}
