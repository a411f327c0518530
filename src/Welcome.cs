/*
 * Runs the title screen. Start requests a bottom banner and an interstitial ad, then applies the
 * saved music and effect settings to their toggle icons. The toggles flip PlayerPrefs ints where 0
 * means on and 1 means off, so an unset key, which reads as 0, counts as on. The rank panel and
 * the exit dialog are prefabs loaded from Resources and tweened in under parent. They are found
 * again by their "(Clone)" names to be tweened out and destroyed. While either is open, the
 * buttons it covers are disabled.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Welcome : MonoBehaviour {

    public Transform parent;
    public UISprite musicImg;
    public UISprite effectImg;
    public GameObject playBtn;
    /// <summary>
    /// Set in RequestInterstitial during Start, and ShowAds reads it.
    /// </summary>
    private InterstitialAd interstitial;
    public AudioSource Music;
    public AudioSource Effect;

	void Start () {
        RequestBanner();
        RequestInterstitial();
        showME();
	}
	
	// Update is called once per frame
	void Update () {
        // Escape is the Android back key. Unless the exit dialog is already there, it shows the
        // interstitial if one is loaded, then opens the exit dialog.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) && GameObject.Find("exit(Clone)") == null)
        {
            ShowAds();
            initExit();
        }
	}

    //admob
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        // A standard-size banner anchored to the bottom of the screen. The request is built with
        // no extra options.
        BannerView bannerView=new BannerView(adUnitId,AdSize.Banner,AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void ShowAds()
    {
        // If the back key is pressed before the interstitial finishes loading, the ad is simply
        // skipped.
        if (interstitial.IsLoaded())
            interstitial.Show();
    }

    /*
     * ranklist
     */
    public void RankBehaviour()
    {
        playEffect();
        // Disabling the rank button stops a second panel from opening while one is shown.
        // CloseonClickHandler enables it again.
        GameObject.Find("rankBtn").GetComponent<UIButton>().enabled=false;
        GameObject g = (GameObject)Instantiate(Resources.Load("Prefab/rankPanel"));
        g.transform.parent = parent;
        g.transform.localScale = new Vector3(1f, 1f, 1f);
        g.GetComponent<TweenPosition>().PlayForward();

        KiiManager.getScoreBoard(50);

        // closeBtn is looked up by name, so it should be the button inside the panel just created.
        // Each panel is a new instance, so its handler is added once.
        GameObject.Find("closeBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseonClickHandler));
    }

    public void CloseonClickHandler()
    {
        playEffect();
        GameObject.Find("rankBtn").GetComponent<UIButton>().enabled = true;
        // Unity names the instance "rankPanel(Clone)" after the prefab loaded in RankBehaviour.
        GameObject g = GameObject.Find("rankPanel(Clone)");
        g.GetComponent<TweenPosition>().PlayReverse();
        // Destruction is delayed half a second, so the reverse tween has that long to run before
        // the panel goes.
        Destroy(g, 0.5f);
    }

    /*
     * bg music
     */

    public void UpdateMusic()
    {
        // Example: on the first press with nothing stored, GetInt returns 0. The music pauses, the
        // icon turns off, and 1 is stored.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            Music.Pause();
            // Both the button's normal sprite and the shown sprite are changed. The icon updates
            // at once and stays after the button's state changes.
            musicImg.GetComponent<UIButton>().normalSprite = "music_off";
            musicImg.spriteName = "music_off";
            PlayerPrefs.SetInt("music",1);
        }
        else
        {
            Music.Play();
            musicImg.GetComponent<UIButton>().normalSprite = "music_on";
            musicImg.spriteName = "music_on";
            PlayerPrefs.SetInt("music", 0);
        }
    }

    /*
     * bg effect
     */

    public void UpdateEffect()
    {
        // Only the flag and the icon change here. playEffect reads the flag on every call, so no
        // audio call is needed.
        if (PlayerPrefs.GetInt("effect") == 0)
        {
            effectImg.GetComponent<UIButton>().normalSprite = "effect_off";
            effectImg.spriteName = "effect_off";
            PlayerPrefs.SetInt("effect", 1);
        }
        else
        {
            effectImg.GetComponent<UIButton>().normalSprite = "effect_on";
            effectImg.spriteName = "effect_on";
            PlayerPrefs.SetInt("effect", 0);
        }
    }

    public void showME()
    {
        // Mirrors the stored flags at start-up. Music only begins playing when its flag is not 1.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            musicImg.GetComponent<UIButton>().normalSprite = "music_off";
            musicImg.spriteName = "music_off";
        }
        else
        {
            musicImg.GetComponent<UIButton>().normalSprite = "music_on";
            musicImg.spriteName = "music_on";
            Music.Play();
        }

        if (PlayerPrefs.GetInt("effect") == 1)
        {
            effectImg.GetComponent<UIButton>().normalSprite = "effect_off";
            effectImg.spriteName = "effect_off";
        }
        else
        {
            effectImg.GetComponent<UIButton>().normalSprite = "effect_on";
            effectImg.spriteName = "effect_on";
        }
    }

    public void playEffect()
    {
        // Sound effects play only while the effect flag is 0.
        if (PlayerPrefs.GetInt("effect") == 0)
            Effect.Play();
    }
    /*
     * exit
     */
    public void initExit()
    {
        GameObject g=(GameObject)Instantiate(Resources.Load("Prefab/exit"));
        g.transform.parent = parent;
        // The dialog starts at zero scale at the centre, and TweenScale grows it in.
        g.transform.localScale = new Vector3(0f,0f,0f);
        g.transform.localPosition = new Vector3(0f, 0f, 0f);
        g.GetComponent<TweenScale>().PlayForward();

        // These handlers are attached to the buttons of the dialog just created.
        GameObject.Find("yesBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(YesBehaviour));
        GameObject.Find("noBtn").GetComponent<UIButton>().onClick.Add(new EventDelegate(NoBehaviour));

        // These buttons stay disabled, and play stays hidden, until NoBehaviour restores them.
        GameObject.Find("rankBtn").GetComponent<UIButton>().enabled=false;
        musicImg.GetComponent<UIButton>().enabled=false;
        effectImg.GetComponent<UIButton>().enabled=false;
        playBtn.SetActive(false);
    }

    public void YesBehaviour()
    {
        playEffect();
        Application.Quit();
    }

    public void NoBehaviour()
    {
        playEffect();
        GameObject.Find("rankBtn").GetComponent<UIButton>().enabled = true;
        musicImg.GetComponent<UIButton>().enabled = true;
        effectImg.GetComponent<UIButton>().enabled = true;
        playBtn.SetActive(true);

        // Update looks up the same name. Until the delayed Destroy runs, the back key still finds
        // the dialog and will not open a second one.
        GameObject g = GameObject.Find("exit(Clone)");
        g.GetComponent<TweenScale>().PlayReverse();
        Destroy(g, 0.5f);
    }
}
