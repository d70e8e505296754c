using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadPictures : MonoBehaviour
{
    public string picUrl = "http://203.0.113.10:8081/";
    private Texture2D img;
    private bool isDownLoadOK;
    public GameObject coverImager;
    /// <summary>
    /// The cover image stays visible while the request runs, and is hidden when it ends; a failed
    /// one keeps the picture shown before.
    /// </summary>
    IEnumerator DownLoadTexture(string url)
    {
        WWW www = new WWW(url);
        coverImager.SetActive(true);
        Debug.Log("!!!");
        yield return www;
        if (www.isDone && www.error == null)
        {
            Debug.Log("???");
            Destroy(img);
            img = www.texture;

            // Assigning material creates a per-renderer material instance, so other objects using
            // the shared material are not changed.
            GetComponent<Renderer>().material.mainTexture = img;
        }
        www.Dispose();
        coverImager.SetActive(false);

    }
    public void OnButtonClick()
    {
        StartCoroutine(DownLoadTexture(picUrl + "12312886551451.jpg"));
        Screen.orientation = ScreenOrientation.LandscapeRight;

    }

}
