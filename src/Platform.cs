/*
 * Each platform moves itself. While SPEED is nonzero, every platform slides left and is destroyed
 * once its x reaches -(half root width) minus its own width. While MOVING_NEWPLATFORM_FLAG is set,
 * a platform at or right of NEW_POS slides to NEW_POS; on arrival it clears the flag and SetSpeed
 * starts the scroll.
 */
using UnityEngine;

public class Platform : MonoBehaviour {

	#region 宽度
	private int width;
	#endregion

	#region 判断Platform左右两侧是否完全在可视范围内
	private int ManualWidth;
	#endregion
	
	
	// Use this for initialization
	void Start () {
		#region 宽度声明
		width = transform.GetComponent<UISprite> ().width;
		#endregion

		#region 左右移动判断声明
		//获取UI Root作为标示宽度
		Transform uiRoot = GameObject.Find ("UI Root").transform;
		// Stores half the root width: 1040 gives 520, so a 200-wide platform is destroyed at x =
		// -720.
		ManualWidth = uiRoot.GetComponent<UIPanel> ().root.manualWidth / 2;
		#endregion
	}
	
	// Update is called once per frame
	void Update () {
		//在update里跑方法，方便区分
		MovingPlatform ();
	}

	public void MovingPlatform() {
		if (Common.STOP_FLAG) return;
		//当speed不为0时移动
		if (Common.SPEED != 0) {
			//在已设置好的坐标轴上导航
			float posX = Mathf.MoveTowards(transform.localPosition.x,
			                               -ManualWidth - width,
			                               Common.SPEED * Time.deltaTime);
			transform.localPosition = new Vector3 (posX, transform.localPosition.y, transform.localPosition.z);
			
			//当左侧边缘出框子后 销毁这段平台
			if (transform.localPosition.x <= -ManualWidth - width) {
				Destroy(this.gameObject);
			}
		}
		//当标志位设定好后，movingToo()
		//movingToo()放在update()中会使newPlatform无法到达指定位置，坐标变为(NEW_POS+10,,)。
		if (Common.MOVING_NEWPLATFORM_FLAG) {
			//当pltform左侧到达newPlatform中点时停止移动
			if(transform.localPosition.x >= Common.NEW_POS){
				float posX = Mathf.MoveTowards(transform.localPosition.x,
				                               Common.NEW_POS,
				                               2.2f * ManualWidth * Time.deltaTime);
				transform.localPosition = new Vector3 (posX, transform.localPosition.y, transform.localPosition.z);
				// The platform that reaches NEW_POS ends this phase and starts the scroll.
				if(transform.localPosition.x <= Common.NEW_POS){
					//改标志位
					Common.MOVING_NEWPLATFORM_FLAG = false;
					//invoke platform move automaticaly.
					Common.SetSpeed();
				}
			}
		}
	}
}
