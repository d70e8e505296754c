using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NetWWW : MonoBehaviour
{
    public static NetWWW instance;

    string severAdress;
    public string hostName = "http://203.0.113.10";
    string port = "8081";
    private Texture2D img;
    private bool isDownLoadOK;
    public GameObject coverImage;
    void Awake()
    {
        // Builds the address as host:port/view/.
        severAdress = hostName + ":" + port + "/view/";
        instance = this;
    }
    // Use this for initialization
    void Start()
    {


    }

    IEnumerator DownLoadTexture(string url)
    {
        WWW www = new WWW(url);
        coverImage.SetActive(true);
        yield return www;
        if (www.isDone && www.error == null)
        {
            Destroy(img);
            img = www.texture;

            GetComponent<Renderer>().material.mainTexture = img;
        }
        www.Dispose();
        // The cover is hidden and raycasting turned back on once the download ends; a failed one
        // keeps the picture shown before.
        coverImage.SetActive(false);
        RaycastShot.instance.isRayShot = true;

    }
    public void Load360Pictures(string picName)
    {
        // The indexer throws if picName has no entry in allPicsDic.
        string loadpicName = AllPics.instance.allPicsDic[picName];
        StartCoroutine(DownLoadTexture(severAdress + loadpicName + ".jpg"));
    }
}
