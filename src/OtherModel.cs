using UnityEngine;

public class OtherModel : ModelBase
{
    // Use this for initialization
    void Start()
    {
        // Started directly as well, so the drag loop runs once at start while the button is held.
        StartCoroutine(OnMouseDown());
    }

    // Update is called once per frame
    void Update()
    {
    }

}
