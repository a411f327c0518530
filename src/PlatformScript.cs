using UnityEngine;

public class PlatformScript : MonoBehaviour
{
	public Transform parent;
	public GameObject platform;

	#region 用于计算角色坐标
	public float prePositionX;
	public float firstPosX;
	#endregion
	
	// Use this for initialization
	void Start () {
		float sizeUp = RandomPlatformWidth ();
		float PlatformWidth = Common.PLATFORM_WDTH * sizeUp;

		InitPlatform (-PlatformWidth / 2 - parent.GetComponent<UIPanel> ().root.manualWidth / 2.6f +62, sizeUp);
		prePositionX = PlatformWidth / 2 - PlatformWidth / 2 - parent.GetComponent<UIPanel> ().root.manualWidth / 2.6f + 62;
		//赋值
		firstPosX = prePositionX;
		newPlatform ();
		Common.MOVING_NEWPLATFORM_FLAG = true;
	}
	
	// Update is called once per frame
	void Update () {
		//carefully about this function.
		if (Common.STOP_FLAG) return;
		if (Common.SPEED != 0) {
			prePositionX -= Common.SPEED * Time.deltaTime;
		}
	}

	public void InitPlatform(float x_pos, float platform_scaleW){
		//Create Platform
		GameObject g = Instantiate(platform, Vector3.zero, Quaternion.identity) as GameObject;
		g.transform.parent = parent;
		g.transform.localScale = new Vector3 (1, 1, 1);
		//set Size
		g.GetComponent<UISprite> ().width = (int)(Common.PLATFORM_WDTH * platform_scaleW);
		g.transform.localPosition = new Vector3 (x_pos, -parent.GetComponent<UIPanel> ().root.manualHeight/2.3f, 0);
	}

	//new Platform
	public void newPlatform(){
		//Need a width tobe generate a Platform
		//random the width.
		float sizeUp = RandomPlatformWidth ();
		float PlatformWidth = Common.PLATFORM_WDTH * sizeUp;
		//get River Width
		Common.RIVER_WIDTH = RandomRiverWidth ();
		//计算新的坐标点
		Common.NEW_POS = prePositionX + Common.RIVER_WIDTH + PlatformWidth / 2;
		//创建一个新平台
		InitPlatform (Common.NEW_POS + parent.GetComponent<UIPanel> ().root.manualWidth/2, sizeUp);
		//计算前一个平台到的坐标
		prePositionX = prePositionX + Common.RIVER_WIDTH + PlatformWidth;
	}
	//平台宽度 0.3-5
	public float RandomPlatformWidth(){
		return Random.Range (0.3f, 5);
	}
	//桥宽度 ~屏幕宽度/3
	public int RandomRiverWidth() {
		int random = Random.Range (30, parent.GetComponent<UIPanel> ().root.manualWidth/3);
		Debug.Log ("RiverWidth = " + random);
		return random;
	}
}
