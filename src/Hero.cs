/*
 * Moves the hero along x under Common's flags. While HERO_WALK_FLAG is set, it walks toward
 * SHIFT_HERO and raises INIT_PLATFORM_FLAG on arrival so GameManager can act. While SPEED is
 * nonzero, it scrolls left with the platforms back to its home x, then stops the scroll and clears
 * AUTO_FLAG, which lets input back in. drop turns gravity on for half a second.
 */
using UnityEngine;

public class Hero : MonoBehaviour {
	//root
	public Transform Root;
	private UISpriteAnimation hero_Animation;
	//获取root的长宽信息
	private int manualWidth;
	private int manualHeight;
	// Use this for initialization
	void Start () {
		//获取UIPanel数据
		manualWidth = Root.GetComponent<UIPanel>().root.manualWidth;
		// The home position is derived from the root size: x = -manualWidth/2.6 and y =
		// -manualHeight/6.5, so a manualWidth of 1040 puts the hero at x = -400.
		manualHeight = Root.GetComponent<UIPanel>().root.manualHeight;
		//获取动画
		hero_Animation = transform.GetComponent<UISpriteAnimation> ();
		//初始状态为非动画状态
		stopAnimation ();
		resetHeroPos ();
	}

	public void resetHeroPos(){
		//用于gameManager调用，以重置hero位置。
		transform.localPosition = new Vector3 (-manualWidth / 2.6f, -manualHeight / 6.5f, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// STOP_FLAG freezes both walking and scrolling.
		if (Common.STOP_FLAG) return;
		//rotate animation
		if (Common.HERO_WALK_FLAG) {
			if (!hero_Animation.isPlaying){
				hero_Animation.Play();
			}
			//在已设置好的坐标轴上导航
			float posX = Mathf.MoveTowards(transform.localPosition.x,
			                               Common.SHIFT_HERO,
			                               Common.HERO_SPEED * Time.deltaTime);
			transform.localPosition = new Vector3 (posX, transform.localPosition.y, transform.localPosition.z);
		    //当hero的坐标符合设定范围时,animation stop
			if (transform.localPosition.x >= Common.SHIFT_HERO) {
				Common.HERO_WALK_FLAG = false;
				stopAnimation ();
				// Tells GameManager.Update the walk is over.
				Common.INIT_PLATFORM_FLAG = true;
			}
		}
		//平台向左移动时hero被带动，这里是crucial
		if (Common.SPEED != 0) {
			// The scroll ends at the same home x that resetHeroPos uses.
			float posX = Mathf.MoveTowards(transform.localPosition.x,
			                               -manualWidth/2.6f,
			                               Common.SPEED * Time.deltaTime);
			transform.localPosition = new Vector3 (posX, transform.localPosition.y, transform.localPosition.z);
			//当hero的坐标符合设定范围时,speed stop
			if (transform.localPosition.x <= -manualWidth/2.6) {
				//停止移动-归零
				Common.StopSpeed();
				
				// Clearing AUTO_FLAG lets GameManager accept the next press.
				Common.AUTO_FLAG = false;
			}
		}
	}

	//下跌
	public void drop() {
		//加入重力，动态下跌
		transform.gameObject.GetComponent<Rigidbody>().useGravity = true;
		//0.5s后消除重力，停止下跌
		Invoke("removeGravity", 0.5f);
	}

	/// <summary>
	/// Called through Invoke from drop, 0.5 s later.
	/// </summary>
	public void removeGravity() {
		transform.gameObject.GetComponent<Rigidbody>().useGravity = false;
	}

	public void playAnimation() {
		hero_Animation.Play ();
	}

	public void stopAnimation() {
		hero_Animation.Pause ();
	}
	
}
