using UnityEngine;

/// <summary>
/// Scene-wide singleton; NetWWW turns isRayShot on once a 360 picture's download has ended.
/// </summary>
public class RaycastShot : MonoBehaviour
{
    public static RaycastShot instance;

    public bool isRayShot;

    private void Awake()
    {
        instance = this;
    }
}
