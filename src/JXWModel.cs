/*
 * Drives an animated character that first grows in, then switches between idle and speaking
 * according to whether the canvas's AudioSource is playing. During speech it cycles mouth
 * materials. Three flags pick the state each frame: walk runs first and hands off to idle or
 * speak, and those two hand off to each other. Every LateUpdate then pins the model to one screen
 * point at its current depth, using the camera cached in ModelBase.Awake.
 */
using UnityEngine;

public class JXWModel : ModelBase
{
    GameObject canvas;
    AudioSource _audio;
    Animator ani;
    AnimatorStateInfo state;
    AnimatorStateInfo nextState;
    int idelIndex;
    bool iswalk;
    bool isIdle;
    bool isSpeak;


    public Material[] zuiPicMat;

    int matIndex;
    public float zuiSpeed = 30;
    private void OnEnable()
    {
        iswalk = true;
        isIdle = false;
        isSpeak = false;
    }
    // Use this for initialization
    void Start()
    {
        canvas = GameObject.Find("Canvas");
        _audio = canvas.GetComponent<AudioSource>();
        ani = GetComponent<Animator>();
        mouth = transform.Find("Object013");
    }
    Transform mouth;
    // Update is called once per frame
    float t = 0.0f;
    float timeIndex = 0.0f;
    void Update()
    {
        state = ani.GetCurrentAnimatorStateInfo(0);
        nextState = ani.GetNextAnimatorStateInfo(0);
        timeIndex += Time.deltaTime;
        if (timeIndex > 3)
        {
            // A new idle variant is picked every three seconds; the integer Random.Range excludes
            // its upper bound, so the value is 1, 2 or 3.
            idelIndex = Random.Range(1, 4);
            timeIndex = 0;
        }
        if (iswalk)
        {
            WalkIdle();
        }
        if (isIdle)
        {
            IdleAni();
        }
        if (isSpeak)
        {
            SpeakAni();
        }
    }

    private void IdleAni()
    {
        if (!_audio.isPlaying)
        {
            ani.SetInteger("IdleCon", idelIndex);
        }
        else
        {
            ani.SetBool("IsSpeak", true);
            isIdle = false;
            isSpeak = true;
        }
    }
    private void WalkIdle()
    {
        // Scale grows from zero to half size over 1.5 seconds; Lerp clamps t at 1, so the exact
        // equality test below holds once t reaches 1.
        t += Time.deltaTime / 1.5f;
        transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one * 0.5f, t);
        if (transform.localScale == Vector3.one / 2 && state.normalizedTime > 0.8f)
        {
            if (!_audio.isPlaying)
            {
                ani.SetBool("IsSpeak", false);
                isIdle = true;
            }
            else
            {
                ani.SetBool("IsSpeak", true);
                isIdle = false;
                isSpeak = true;
            }
            iswalk = false;
        }
    }

    private void SpeakAni()
    {
        if (!_audio.isPlaying)
        {
            ani.SetBool("IsSpeak", false);
            mouth.GetComponent<SkinnedMeshRenderer>().material = zuiPicMat[0];
            isSpeak = false;
            isIdle = true;
        }
        else
        {
            ani.SetBool("IsSpeak", true);
            // playing sound

            matIndex = (int)Mathf.PingPong(Time.time * zuiSpeed, 22);
            // PingPong bounces the value between 0 and 22, e.g. Time.time 1 s times speed 30 gives
            // 30, which bounces back to 14, so material 14 is used. zuiPicMat needs 23 entries to
            // cover index 22.
            mouth.GetComponent<SkinnedMeshRenderer>().material = zuiPicMat[matIndex];

        }
    }
    private void LateUpdate()
    {
        OnFirstPos();
    }
    void OnFirstPos()
    {
        Vector3 screenPos = ca.WorldToScreenPoint(transform.position);
        
        // Only x and y are pinned, at 200 pixels from the bottom-left corner; keeping screenPos.z
        // holds the model's distance from the camera.
        Vector3 pinnedScreenPos = new Vector3(200,200,screenPos.z);
       
        Vector3 worldPos = ca.ScreenToWorldPoint(pinnedScreenPos);
        transform.position = worldPos;
    }
   private void OnDisable()
    {
        mouth.GetComponent<SkinnedMeshRenderer>().material = zuiPicMat[0];
        // Resetting t restarts the grow-in from zero on the next enable, while OnEnable puts the
        // flags back to walk.
        t = 0;
    }

}
