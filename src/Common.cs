using UnityEngine;

public class Common
{

		/// <summary>
		/// プラットフォーム横スライド速度
		/// </summary>
		public static int SPEED;

		/// <summary>
		/// クラウドスピード
		/// </summary>
		public static int CLOUD_SPEED = 30;

		/// <summary>
		/// 初期プラットフォーム幅
		/// </summary>
		public static int PLATFORM_WDTH = 124;

		/// <summary>
		/// 初期川の幅
		/// </summary>
		public static int RIVER_WIDTH = 0;

		/// <summary>
		/// 新たなプラットフォームを作るためのFlag
		/// </summary>
		public static bool MOVING_NEWPLATFORM_FLAG = false;

		public static bool INIT_PLATFORM_FLAG = false;

		/// <summary>
		/// newPlatformがトータルどのぐらい移動したのかの変数
		/// </summary>
		public static float NEW_POS = 0;

		/// <summary>
		/// stronWallをスライドさせる時の値
		/// </summary>
		public static float SHIFT_HERO = 0;

		/// <summary>
		/// ヒーローを歩かせるためのflag
		/// </summary>
		public static bool HERO_WALK_FLAG = false;

		/// <summary>
		/// ヒーローの歩くスピード
		/// </summary>
		public static int HERO_SPEED = 300;

		/// <summary>
		/// 自動プレイflag
		/// </summary>
		public static bool AUTO_FLAG = false;

		/// <summary>
		/// Stick回転させるためのflag
		/// </summary>
		public static bool ROTATE_FLAG = false;

		/// <summary>
		/// ROTATE_SPEED回転させるためのスピード
		/// </summary>
		public static int ROTATE_SPEED = 180;

		/// <summary>
		/// build時のスピード
		/// </summary>
		public static int BUILD_SPEED = 190;

		/// <summary>
		/// ゲームストップのフラグ
		/// </summary>
		public static bool STOP_FLAG = false;

		public static void StopSpeed ()
		{
				SPEED = 0;
		}

		/// <summary>
		/// 380 is the slide speed while platforms move; StopSpeed and AllReset both set it to 0.
		/// </summary>
		public static void SetSpeed ()
		{
				SPEED = 380;
		}

		/// <summary>
		/// Must match the field initializers so every round starts from the same state; a new field
		/// needs a line here too.
		/// </summary>
		public static void AllReset ()
		{
				SPEED = 0;
				CLOUD_SPEED = 30;
				PLATFORM_WDTH = 124;
				RIVER_WIDTH = 0;
				MOVING_NEWPLATFORM_FLAG = false;
				INIT_PLATFORM_FLAG = false;
				NEW_POS = 0;
				SHIFT_HERO = 0;
				HERO_WALK_FLAG = false;
				HERO_SPEED = 300;
				AUTO_FLAG = false;
				// At 180 degrees per second the bridge's quarter turn to 270 takes 0.5 s.
				ROTATE_SPEED = 180;
				BUILD_SPEED = 190;
				ROTATE_FLAG = false;
				STOP_FLAG = false;
				SCORE = "0";
		}

		/// <summary>
		/// The score is held as text; AllReset sets it back to "0".
		/// </summary>
		public static string SCORE = "0";



}
