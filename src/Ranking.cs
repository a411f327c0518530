/*
 * Builds leaderboard rows under "leaderBoard" from the list KiiManager passes in.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ranking : MonoBehaviour
{
	//ranking区域
	private Transform rankingZone;
	
	void Start() 
	{
		rankingZone = GameObject.Find ("leaderBoard").transform;
	}
	
	void Update() 
	{
	
	}
	
	
		//实例化预设体
	public void showLeaderBoard(List<UserInfo> userinfo){
		// The "waiting" object is removed once results arrive.
		Destroy (GameObject.Find ("waiting"));
		for (int i = 0; i < userinfo.Count; i++) {
			GameObject userInfo = Instantiate(Resources.Load("Prefab/userInfo"))as GameObject;
			userInfo.transform.parent = rankingZone;
			userInfo.transform.localScale = new Vector3 (1, 1, 1);
			userInfo.transform.FindChild("num").gameObject.GetComponent<UILabel>().text = (i + 1).ToString();
			userInfo.transform.FindChild("name").gameObject.GetComponent<UILabel>().text = userinfo[i].userName;
			userInfo.transform.FindChild("Uscore").gameObject.GetComponent<UILabel>().text = userinfo[i].userScore;
			// Rows run down 40 units each from y = 75, so the third entry (i = 2) sits at y = -5.
			userInfo.transform.localPosition = new Vector3(22, 75 - 40 * i, 0);
		}
	}
}
