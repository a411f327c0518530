/*
 * Reads and writes the player's saved values in PlayerPrefs through static getters and setters,
 * one key per value. Unset int keys read as 0 and unset string keys read as empty. "music" and
 * "effect" are the same keys that Welcome toggles, with 0 meaning on and 1 meaning off.
 */
using UnityEngine;

public class XmlManager{

	void Start () {
	
	}
	
	void Update () {
	
	}

    /// <summary>
    /// Only writes each stored value to the log; no file is created.
    /// </summary>
    public static void CreateXml()
    {
        Debug.Log("name=" + GetUser());
        Debug.Log("best=" + GetBest());
        Debug.Log("revive=" + GetRevive());
        Debug.Log("uri="+GetUri());
        Debug.Log("music=" + GetMusic());
        Debug.Log("effect=" + GetEffect());
    }

    public static void UpdateUser(string name,string password)
    {
        PlayerPrefs.SetString("name",name);
        PlayerPrefs.SetString("password", password);
    }

    /// <summary>
    /// This device's own account password, made at random the first time one is needed.
    /// </summary>
    public static string GetPassword()
    {
        // An empty stored value, as when the key is unset, triggers generation. The 24 random
        // bytes become a 32-character Base64 string.
        if (PlayerPrefs.GetString("password") == string.Empty)
            PlayerPrefs.SetString("password", System.Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(24)));
        return PlayerPrefs.GetString("password");
    }

    public static string GetUser()
    {
        return PlayerPrefs.GetString("name");
    }

    public static void UpdateBest(int bestScore)
    {
        PlayerPrefs.SetInt("best", bestScore);
    }

    /// <summary>
    /// Returns 0 when no best score has been stored.
    /// </summary>
    public static int GetBest()
    {
        return PlayerPrefs.GetInt("best");
    }

    public static void UpdateRevive(int revive)
    {
        PlayerPrefs.SetInt("revive", revive);
    }

    public static int GetRevive()
    {
        return PlayerPrefs.GetInt("revive");
    }

    public static void UpdateUri(string uri)
    {
        PlayerPrefs.SetString("uri",uri);
    }

    public static string GetUri()
    {
        return PlayerPrefs.GetString("uri");
    }

    public static void UpdateMusic(int flag)
    {
        PlayerPrefs.SetInt("music", flag);
    }

    public static void UpdateEffect(int flag)
    {
        PlayerPrefs.SetInt("effect", flag);
    }

    /// <summary>
    /// 0 means on and 1 means off, matching Welcome's toggles; an unset key reads as 0.
    /// </summary>
    public static int GetMusic()
    {
        return PlayerPrefs.GetInt("music");
    }

    public static int GetEffect()
    {
        return PlayerPrefs.GetInt("effect");
    }
}
