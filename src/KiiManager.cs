/*
 * Static access to Kii Cloud for sign-up, login, score upload and the leaderboard query. Every
 * call is asynchronous, and its callback reaches back into the scene by object name,
 * "GameOver(Clone)" or "leaderBoard".
 */
using UnityEngine;
using System.Timers;
using System.Collections.Generic;
using KiiCorp.Cloud.Storage;

public class KiiManager {
	private static KiiUserCallback asyngSignUp;
	private static KiiUserCallback asyngLogIn;

	public KiiManager(){}
	
	public static void SignUpBehaviour(string username,string password){
		KiiUser.Builder builder = KiiUser.BuilderWithName (username);
		KiiUser user = builder.Build ();

		// A non-null exception means registration failed; both outcomes are routed to the
		// game-over panel.
		user.Register (password, delegate(KiiUser registedUser, System.Exception e) {
			if (e != null){
				//一旦失败：显示请求其他账号
				GameObject.Find("GameOver(Clone)").GetComponent<GameOver>().FailSignUp();
				Debug.Log ("Signup failed: " + e.ToString ());
			} else {
				//成功后：登陆页面消失
				GameObject.Find("GameOver(Clone)").GetComponent<GameOver>().DestroySignUp();
				Debug.Log ("Signup succeeded");
			}
		});
	}

	//每次运行自动登录，失败时返回空值，忽略，游客模式
	public static void LogInBehaviour(string username,string password) {
		// A failed login is only logged; play continues without a logged-in user.
		KiiUser.LogIn(username, password, delegate(KiiUser user, System.Exception e){
			if (e != null) {
				//登陆失败
				Debug.LogError (">>>Login failed: " + e.ToString ());
			} else {
				//登陆成功
				Debug.Log ("Login succeeded>>>>");
			}
		});
	}

	public static void sendScore(int score,string uriRecord){
		KiiBucket bucket;
		KiiObject kiiObj;
		//获取当前user
		KiiUser user = KiiUser.CurrentUser;
		bool saveUriFlag = false;
		// With no stored URI, a new object is created in "scores" and its URI is saved after a
		// successful save, so later bests overwrite that object instead of adding new ones.
		if (uriRecord == string.Empty) {
			//创建bucket and kiiObj用来存储
			bucket = Kii.Bucket("scores");
			kiiObj = bucket.NewKiiObject();
			saveUriFlag = true;
		} else {
			System.Uri uri = new System.Uri(uriRecord);
			Debug.Log (uri.ToString());
			kiiObj = KiiObject.CreateByUri(uri);
		}
		kiiObj["score"] = score;
		kiiObj["username"] = user.Username;
		
		// Send a request to save this object
		kiiObj.Save(delegate(KiiObject obj, System.Exception e) {
			if (e != null) {
				// There was an error sending the score, handle it here
				Debug.LogError("Failed to save score" + e.ToString());
			} else {
				// The object was saved successfully, nothing to do.
				if(saveUriFlag){
					XmlManager.CreateXml();
					// Runs only for a newly created object.
					XmlManager.UpdateUri(kiiObj.Uri.ToString());
				}
				Debug.Log(">>>>>URI="+kiiObj.Uri);
				Debug.Log("Score sent");
			}
		});
	}
	
	/*
	 * LIMIT 是一个函数参数 代表 所要导出的排版榜的数量 
	 * Ranking脚本中的函数负责生成UI的信息
	 * 在kii用kiiQuery你点击查询自动会调用这个回调函数
	 * Kii查询回调功能是异步的，如果发生错误e不会为空
	 * 那么我们自己要处理这个错误
	 * KiiQueryResult结果将返回匹配查询的'KiiObject'列表
	 * */
	public static void getScoreBoard(int limit){
		List<UserInfo> userinfo = new List<UserInfo>();
		KiiBucket bucket = Kii.Bucket("scores");
		
		KiiQuery query = new KiiQuery ();
		// Highest scores first, capped at the limit; list order becomes the rank.
		query.SortByDesc ("score");
		query.Limit = limit;
		
		bucket.Query (query, delegate(KiiQueryResult<KiiObject> result, System.Exception e) {
			
			if (e != null) {
				Debug.LogError("Failed to get the leaderboard: " + e.ToString());	
				return;
			}		
			else {	
				foreach (KiiObject obj in result) {
					UserInfo anUserInfo = new UserInfo();
					
					// Both fields are turned into strings for the labels.
					anUserInfo.userName = obj ["username"].ToString ();	
					anUserInfo.userScore = obj ["score"].ToString ();	
					
					userinfo.Add (anUserInfo);
					Debug.Log ("username:"+anUserInfo.userName+">>>>>score:"+anUserInfo.userScore);
				}
				//出现后重命名
				GameObject.Find ("leaderBoard").GetComponent<Ranking> ().showLeaderBoard (userinfo);
			}
		});
	}
}
