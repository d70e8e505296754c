/*
 * Keeps one instance that survives scene loads and holds asset bundles keyed by an id string. For
 * a given id it hands out the model prefab, the audio clip or a video address. Awake keeps the
 * first instance, creates the dictionary and reads a user id; any later copy destroys its own
 * object. Each getter first checks that the id was registered through AddABInfo, so an id never
 * added yields null rather than an asset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using System.IO;
public class InfoManager : MonoBehaviour
{
    public static InfoManager instance;
    public GameObject MainCamera;
    public GameObject Sphere;
    public GameObject AR;
    [HideInInspector]
    public string pic360Name;
    [HideInInspector]
    public bool isDownLoad;
    string PromptInfo;

    VideoClip clip;
    GameObject model;
    AudioClip Audio;
    [HideInInspector]
    public Texture2D promptPic;
    AssetBundle AB;
    [HideInInspector]
    public Dictionary<string, AssetBundle> ABInfo;
    [HideInInspector]
    public string uid;
    [HideInInspector]
    public int CardNum;
    [HideInInspector]
    public string UserID;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            ABInfo = new Dictionary<string, AssetBundle>();
            GetUserID();
        }
        else
        {
            Destroy(gameObject);
        }
    }
    private void GetUserID()
    {

        // Cleared first, so UserID stays null on any platform other than Android, and also when
        // the text read there is empty.
        UserID = null;
        if (Application.platform == RuntimePlatform.Android)
        {
            string loadtxt = File.ReadAllText("/storage/emulated/0/text.txt");
            if (loadtxt != null && loadtxt != string.Empty)
            {
                UserID = loadtxt;
            }

        }
    }
    public void AddABInfo(string uid, AssetBundle ab)
    {
        // Dictionary.Add throws ArgumentException on a repeated key, so each id can be registered
        // only once.
        ABInfo.Add(uid, ab);
    }
    public AssetBundle GetABInfo(string uid)
    {
        if (ABInfo.ContainsKey(uid))
        {
            return ABInfo[uid];
        }
        else
        {
            return ABInfo[uid];
        }
    }
    public GameObject GetModel(string uid)
    {
        if (ABInfo.ContainsKey(uid))
        {
            AssetBundle thisAB = GetABInfo(uid);
            // Assets are found by the id plus a fixed suffix, e.g. id "a1" loads the prefab named
            // "a1model"; LoadAsset gives null when no such asset exists.
            GameObject model = thisAB.LoadAsset<GameObject>(uid + "model");
            return model;
        }
        return null;

    }
    public string GetVideo(string uid)
    {
        if (ABInfo.ContainsKey(uid))
        {
            // The address is built from the id alone; the bundle check above only decides whether
            // an address is returned at all.
            string url = "http://203.0.113.10:8081/video/" + uid + ".mp4";
            if (url != string.Empty)
            {
                return url;
            }
            else
            {
                url = "http://203.0.113.10:8081/video/zkzh.mp4";
                return url;
            }

        }
        else
        {
            return null;
        }

    }
    public AudioClip GetAudio(string uid)
    {
        if (ABInfo.ContainsKey(uid))
        {
            AssetBundle thisAB = GetABInfo(uid);
            // Same naming scheme as the model, e.g. id "a1" loads "a1audio".
            AudioClip Audio = thisAB.LoadAsset<AudioClip>(uid + "audio");
            if (Audio != null)
            {
                return Audio;
            }
            else
            {
                return null;
            }
        }
        else
            return null;
    }
}
