using UnityEngine;

public class ViveUI : MonoBehaviour
{
    /// <summary>
    /// Shows the loading panel, the inactive child "UILoading2" of the active "Canvas"; Transform.Find
    /// also returns inactive children.
    /// </summary>
    public static void ShowUILoading2()
    {
        GameObject.Find("Canvas").transform.Find("UILoading2").gameObject.SetActive(true);
    }
}
