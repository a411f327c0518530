/*
 * Builds the game's two scenes and its prefabs in code and registers their builders by name. A
 * scene builder runs when SceneManager.LoadPending handles a LoadScene, after every old root has
 * been detached. A prefab builder runs on the first Resources.Load of its path, which then
 * detaches the result so the original stays out of the scene. Object.Instantiate rebinds public
 * references and click handlers that point into the prefab, so buttons wired here to a prefab's
 * own scripts call the copy's scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The two scenes and the prefabs, as Unity would load them from the project's assets: only the
/// objects, names, components and references that the scripts use.
/// </summary>
public static class Assets
{
	/// <summary>
	/// Must run before the first Engine.Frame. Both tables are read with the indexer, so a scene or
	/// prefab path that was never registered throws KeyNotFoundException.
	/// </summary>
	public static void Register ()
	{
		SceneManager.scenes["home"] = Home;
		SceneManager.scenes["game"] = Game;
		Resources.prefabs["Prefab/platform"] = () => {
			GameObject g = Sprite ("platform", 0);
			g.AddComponent<Platform> ();
			return g;
		};
		Resources.prefabs["Prefab/tree"] = () => Sprite ("tree", 100);
		Resources.prefabs["Prefab/cloud"] = () => {
			GameObject g = Sprite ("cloud", 120);
			// Clone copies the tag, so every instance of the cloud prefab is tagged too.
			g.tag = "cloud";
			return g;
		};
		Resources.prefabs["Prefab/PausePanel"] = () => {
			GameObject g = new GameObject ("PausePanel");
			PauseScript pause = g.AddComponent<PauseScript> ();
			Click (Make ("continueBtn", g.transform), pause.continueBehaviour);
			Click (Make ("homeBtn", g.transform), pause.homeBehaviour);
			Click (Make ("restartBtn", g.transform), pause.restartBehaviour);
			return g;
		};
		Resources.prefabs["Prefab/Revive"] = () => {
			GameObject g = Popup ("Revive");
			PauseScript pause = g.AddComponent<PauseScript> ();
			Click (Make ("trailerBtn", g.transform), pause.TrailerBehaviour);
			Click (Make ("closeBtn", g.transform), pause.closeBehaviour);
			return g;
		};
		Resources.prefabs["Prefab/GameOver"] = () => {
			GameObject g = Popup ("GameOver");
			GameOver over = g.AddComponent<GameOver> ();
			// This popup carries both GameOver and PauseScript, and its buttons take handlers from
			// either.
			PauseScript pause = g.AddComponent<PauseScript> ();
			over.over_score = Label ("over_score", g.transform);
			over.over_best = Label ("over_best", g.transform);
			Label ("hello", g.transform);
			Click (Make ("restartBtn", g.transform), pause.restartBehaviour);
			Click (Make ("homeBtn", g.transform), pause.homeBehaviour);
			Click (Make ("SignUpBtn", g.transform), over.SignUpBehaviour);
			LeaderBoard (g.transform);
			return g;
		};
		Resources.prefabs["Prefab/InputBg"] = () => {
			GameObject g = new GameObject ("InputBg");
			// The tween's to stays at zero, so it moves the panel from 960 below, one screen
			// height, to its parent's origin; rankPanel's comes from 960 above.
			g.AddComponent<TweenPosition> ().from = new Vector3 (0, -960, 0);
			Make ("Label", g.transform).AddComponent<UIInput> ();
			GameObject ok = Make ("OKBtn", g.transform);
			GameOver over = ok.AddComponent<GameOver> ();
			// Disabled, so Engine.Run skips this GameOver's Start and Update. Its OKBehaviour
			// still runs when the button is tapped, since Player.Tap checks only the UIButton's
			// enabled flag.
			over.enabled = false;
			Click (ok, over.OKBehaviour);
			Make ("signWait", g.transform);
			Label ("failInfo", g.transform);
			return g;
		};
		Resources.prefabs["Prefab/userInfo"] = () => {
			GameObject g = new GameObject ("userInfo");
			Label ("num", g.transform);
			Label ("name", g.transform);
			Label ("Uscore", g.transform);
			return g;
		};
		Resources.prefabs["Prefab/rankPanel"] = () => {
			GameObject g = new GameObject ("rankPanel");
			g.AddComponent<TweenPosition> ().from = new Vector3 (0, 960, 0);
			// closeBtn, yesBtn and noBtn get a UIButton with no click handler, so Player.Tap's
			// Execute runs nothing for them, though Print still lists them.
			Make ("closeBtn", g.transform).AddComponent<UIButton> ();
			LeaderBoard (g.transform);
			return g;
		};
		Resources.prefabs["Prefab/exit"] = () => {
			GameObject g = Popup ("exit");
			Make ("yesBtn", g.transform).AddComponent<UIButton> ();
			Make ("noBtn", g.transform).AddComponent<UIButton> ();
			return g;
		};
	}

	static void Home ()
	{
		Transform root = Root ();
		GameObject play = Make ("playBtn", root);
		Click (play, play.AddComponent<PauseScript> ().restartBehaviour);
		GameObject rank = Make ("rankBtn", root);
		GameObject music = Make ("musicBtn", root);
		GameObject effect = Make ("effectBtn", root);
		// Welcome goes on the Main Camera, a scene root outside UI Root. The fields below are set
		// before its Start, which Engine.Frame runs right after the scene builder returns.
		Welcome welcome = MainCamera<Welcome> ();
		welcome.parent = root;
		welcome.playBtn = play;
		welcome.musicImg = music.AddComponent<UISprite> ();
		welcome.effectImg = effect.AddComponent<UISprite> ();
		Click (rank, welcome.RankBehaviour);
		Click (music, welcome.UpdateMusic);
		Click (effect, welcome.UpdateEffect);
		welcome.Music = Audio ("Music");
		welcome.Effect = Audio ("Effect");
	}

	static void Game ()
	{
		Transform root = Root ();
		UILabel score = Label ("score", root);
		GameObject pause = Make ("pauseBtn", root);
		// With UI Root and its camera at the origin, this is screen point (590, 910), near the
		// top-right corner of the 640×960 screen. The 80×80 box covers local x 230 to 310 and y
		// 390 to 470.
		pause.transform.localPosition = new Vector3 (270, 430, 0);
		pause.AddComponent<BoxCollider> ().size = new Vector3 (80, 80, 0);
		PauseScript pauseScript = pause.AddComponent<PauseScript> ();
		pauseScript.parent = root;
		Click (pause, pauseScript.pauseBehaviour);
		GameObject hero = Make ("hero", root);
		hero.AddComponent<UISpriteAnimation> ();
		// Engine.Frame calls Fall on each active Rigidbody, but useGravity starts false, so the
		// hero does not fall until a script turns it on.
		hero.AddComponent<Rigidbody> ();
		hero.AddComponent<Hero> ().Root = root;
		GameObject bridge = Sprite ("bridge", 0);
		bridge.transform.parent = root;
		bridge.AddComponent<Bridge> ().Root = root;
		PlatformScript platforms = Make ("platforms", root).AddComponent<PlatformScript> ();
		platforms.parent = root;
		// Resources.Load returns the detached original, so neither Find nor FindObjectsOfType sees
		// it; only instances made from it enter the scene.
		platforms.platform = (GameObject)Resources.Load ("Prefab/platform");
		GameObject trees = Make ("trees", root);
		trees.AddComponent<UIPanel> ();
		TreeManager treeManager = trees.AddComponent<TreeManager> ();
		treeManager.parent = trees.transform;
		treeManager.tree = new string[] { "tree1", "tree2", "tree3" };
		treeManager.treeObject = (GameObject)Resources.Load ("Prefab/tree");
		treeManager.cloud = new string[] { "cloud1", "cloud2" };
		treeManager.cloudObject = (GameObject)Resources.Load ("Prefab/cloud");
		GameManager manager = MainCamera<GameManager> ();
		manager.Platform = platforms.transform;
		manager.Bridge = bridge.transform;
		manager.scoreLabel = score;
		manager.Hero = hero.transform;
		manager.PauseBtn = pause.transform;
		manager.Music = Audio ("Music");
		manager.Effect = Audio ("Effect");
	}

	/// <summary>
	/// "UI Root" with its camera, common to both scenes.
	/// </summary>
	static Transform Root ()
	{
		GameObject root = new GameObject ("UI Root");
		UIRoot ui = root.AddComponent<UIRoot> ();
		ui.manualWidth = 640;
		ui.manualHeight = 960;
		root.AddComponent<UIPanel> ();
		GameObject camera = Make ("Camera", root.transform);
		camera.AddComponent<Camera> ();
		// UICamera.Start sets UICamera.currentCamera, so Player.Tap's screen mapping works only
		// after a frame has started this camera. Each scene load builds a new one.
		camera.AddComponent<UICamera> ();
		return root.transform;
	}

	static T MainCamera<T> () where T : Component
	{
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera.AddComponent<T> ();
	}

	static AudioSource Audio (string name)
	{
		return new GameObject (name).AddComponent<AudioSource> ();
	}

	static GameObject Make (string name, Transform parent)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		return g;
	}

	static GameObject Sprite (string name, int width)
	{
		GameObject g = new GameObject (name);
		g.AddComponent<UISprite> ().width = width;
		return g;
	}

	/// <summary>
	/// A panel that grows in from nothing when it appears.
	/// </summary>
	static GameObject Popup (string name)
	{
		GameObject g = new GameObject (name);
		// TweenScale's from is zero and its factor starts at 0. Once started, the panel grows by
		// Time.deltaTime / duration = 0.02 / 0.5 = 0.04 a frame, reaches full size after 25
		// frames, and then the tween disables itself.
		g.AddComponent<TweenScale> ().to = new Vector3 (1, 1, 1);
		return g;
	}

	static UILabel Label (string name, Transform parent)
	{
		return Make (name, parent).AddComponent<UILabel> ();
	}

	static void Click (GameObject button, EventDelegate.Callback onClick)
	{
		button.AddComponent<UIButton> ().onClick.Add (new EventDelegate (onClick));
	}

	static void LeaderBoard (Transform parent)
	{
		GameObject board = Make ("leaderBoard", parent);
		board.AddComponent<Ranking> ();
		Make ("waiting", board.transform);
	}
}
