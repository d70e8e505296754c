/*
 * Holds fixed data for several guided tours and drives the navigation UI from it. For each sight
 * it stores a frame position and rotation, a display name and an asset key. Start sets the static
 * instance and fills every array, so the other methods need Start to have run first. Jump methods
 * take the index of the sight now shown, label the previous and next arrows with wrap-around, and
 * move the shared frame to that sight's pose. Button handlers open a tour at its first sight or
 * show a single standalone sight, and the FramesClick methods map an index to an asset key.
 */
using UnityEngine;
using UnityEngine.UI;
public class TourPointsInfor : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, not Awake, so a script reading it in its own Awake can still find it
    /// unset.
    /// </summary>
    public static TourPointsInfor instance;
    public GameObject jumpNextButton;
    public GameObject jumpLastButton;
    /// <summary>
    /// One frame object serves every sight; each jump moves and rotates this transform rather than
    /// creating a new one.
    /// </summary>
    public Transform frameTransform;
    TextMesh nextTourNameText;
    TextMesh lastTourNameText;
    public Text pointNameText;

    /// <summary>
    /// The per-tour arrays are parallel: entry i of a position array, its rotation array and both
    /// name arrays describe the same sight. A new sight needs an entry at the same index in each of
    /// them.
    /// </summary>
    Vector3[] italyPosArray;
    Vector3[] ancCulturePosArray;
    Vector3[] tynePosArray;
    Vector3[] fiveAvenuePosArray;
    Vector3[] squareTJPosArray;

    Vector3[] italyRotArray;
    Vector3[] ancCultureRotArray;
    Vector3[] tyneRotArray;
    Vector3[] fiveAvenueRotArray;
    Vector3[] squareTJRotArray;

    /// <summary>
    /// Indexed by the standalone-sight buttons; the button for index 2 hides the frame and reads no
    /// pose from this entry.
    /// </summary>
    Vector3[] otherTourPosArray;
    Vector3[] otherTourRotArray;


    /// <summary>
    /// Latin-letter keys returned by the FramesClick methods; they are kept apart from the display
    /// names shown on the labels.
    /// </summary>
    string[] italyNameArray;
    string[] ancCultureNameArray;
    string[] tyneNameArray;
    string[] fiveAvenueNameArray;
    string[] squareTJNameArray;
    string[] otherTourNameArray;

    /// <summary>
    /// Chinese display names shown on the labels. The tyne list has two names but only one frame
    /// pose, so its first sight has no frame.
    /// </summary>
    string[] _italyNameArray;
    string[] _ancCultureNameArray;
    string[] _tyneNameArray;
    string[] _fiveAvenueNameArray;
    string[] _squareTJNameArray;


    /// <summary>
    /// Every array is filled here and the arrow labels are cached, so calling any other method
    /// before this has run throws NullReferenceException.
    /// </summary>
    private void InitPoints()
    {
        italyPosArray = new Vector3[]
        {
            new Vector3(0.297f, -0.023f, 1.172f),
            new Vector3(-2.16f, 0.1f, -0.45f),
            new Vector3(-0.541f, 0.161f, 1.921f),
            new Vector3(2.283f, -0.095f, 0.454f)
        };
        ancCulturePosArray = new Vector3[]
        {
            new Vector3(0.911f, -0.535f, 1.83f),
            new Vector3(2.06f, -0.12f, -1.29f),
            new Vector3(-1.67f, 0.12f, 0.62f),
            new Vector3(1.01f, 0.32f, -2.1f),
            new Vector3(1.5f, 0.27f, 1.62f)
        };
        tynePosArray = new Vector3[]
        {
            new Vector3(0.353f, 0.802f, -0.08f)
        };
        fiveAvenuePosArray = new Vector3[]
        {
            new Vector3(0.777f, -0.006f, 1.563f),
            new Vector3(-0.7f, 0.01f, 1.93f),
            new Vector3(0.41f, -0.64f,1.74f),
            new Vector3(0.25f, -0.16f, -2.36f),
            new Vector3(-1.92f, 0.0f, 1.21f)
        };
        squareTJPosArray = new Vector3[]
        {
            new Vector3(1.72f, 0.0f, -1.08f),
            new Vector3(0.11f, -0.48f, 1.21f),
            new Vector3(2.35f, 0.10f, -0.2f),
            new Vector3(0.4f, -0.68f, -2.06f)
        };
        otherTourPosArray = new Vector3[]
         {
            new Vector3(1.06f, 0.06f, -0.25f),
            new Vector3(1.0f, 0.93f, -0.1f),
            Vector3.zero,
            new Vector3(-0.28f, -0.01f, 2.18f),
            new Vector3(1.26f, 0.03f, -1.74f),
            new Vector3(-0.8f, 0.23f, 0.2f),
            new Vector3(1.42f, 0.0f, -1.75f),
            new Vector3(-1.4f, 0.67f, 1.03f)
         };

        // Rotations are Euler angles in degrees, set in world space together with the world
        // positions above.
        italyRotArray = new Vector3[]
        {
            Vector3.zero,
            new Vector3(0.0f, 90.0f, 0.0f),
            Vector3.zero,
            new Vector3(0.0f, 90.0f, 0.0f)
        };
        ancCultureRotArray = new Vector3[]
        {
            new Vector3(80.0f, 0.0f, 0.0f),
            new Vector3(0.0f, 120.0f, 0.0f),
            new Vector3(0.0f, 90.0f, 0.0f),
            new Vector3(0.0f, -20.0f, 0.0f),
            new Vector3(0.0f, 45.0f, 0.0f)
        };
        tyneRotArray = new Vector3[] {
            new Vector3(138.626f, 90.0f, 90.0f)
        };
        fiveAvenueRotArray = new Vector3[]
        {
           new Vector3(0.0f, 20.096f, 0.0f),
           new Vector3(0.0f, -30.0f, 0.0f),
           new Vector3(0.0f, -17.0f, 0.0f),
           new Vector3(0.0f, -12.5f, 0.0f),
           new Vector3(0.0f, 90.0f, 0.0f)
        };
        squareTJRotArray = new Vector3[]
        {
            new Vector3(0.0f, 113.0f, 0.0f),
            Vector3.zero,
            new Vector3(0.0f, -76.25f, 0.0f),
            new Vector3(-57.40f, 0.0f, 0.0f)
        };

        otherTourRotArray = new Vector3[]
        {
            new Vector3(0.0f, 111.690f, 0.0f),
            new Vector3(-24.843f, 90.0f, 0.0f),
            Vector3.zero,
            Vector3.zero,
            Vector3.zero,
            new Vector3(-10.0f, -75.0f, 0.0f),
            new Vector3(0.0f, -45.0f, 0.0f),
            new Vector3(0.0f, -57.070f, 0.0f)
        };

        _italyNameArray = new string[]
        {
            "马可波罗广场",
            "威尼斯广场",
            "易昭云故居",
            "意大利兵营"
        };
        _ancCultureNameArray = new string[]
        {
            "古文化街北门",
            "天后宫",
            "严复故居",
            "泥人张",
            "杨柳青"
        };
        _tyneNameArray = new string[]
        {
            "安立甘教堂",
            "解放北园"
        };
        _fiveAvenueNameArray = new string[]
        {
            "张学良故居",
            "民园广场",
            "疙瘩楼",
            "睦南公园",
            "民园西里"
        };
        _squareTJNameArray = new string[]
        {
            "世纪钟",
            "解放桥",
            "津湾剧院",
            "天津站"
        };

        italyNameArray = new string[]
        {
            "marcopolosquare",
            "veniceaquare",
            "yzyresidence",
            "itabarracks"
        };

        ancCultureNameArray = new string[]
        {
            "nbfloorcards",
            "thtemple",
            "yfresidence",
            "nrzns",
            "ylqpainting"
        };

        tyneNameArray = new string[]
        {
            "algchurch",
            "jfbpark"
        };

        fiveAvenueNameArray = new string[]
        {
            "zxlformerres",
            "myquare",
            "pimplehouse",
            "mnpark",
            "westgarden"
        };

        squareTJNameArray = new string[]
        {
            "centurybell",
            "jfbridge",
            "jwtheatre",
            "tjrailtation"
        };

        // Indexed through OnOtherPointsFramesClick, whose offset of six lines these eight keys up
        // with the standalone buttons' pose entries.
        otherTourNameArray = new string[]
        {
            "tjeye",
            "waterpark",
            "nsstreet",
            "skytower",
            "xkcathedral",
            "drumptower",
            "chinahouse",
            "celeteahouse"
        };

        // GetChild(0) requires each arrow's label TextMesh to be its first child; otherwise the
        // cached label is null and setting its text throws.
        nextTourNameText = jumpNextButton.transform.GetChild(0).GetComponent<TextMesh>();
        lastTourNameText = jumpLastButton.transform.GetChild(0).GetComponent<TextMesh>();    
    }
    private void Start()
    {
        instance = this;      
        InitPoints();
    }
    //设置是否显示箭头
    public void OnJumpButtonShow()
    {
        jumpNextButton.SetActive(true);
        jumpLastButton.SetActive(true);
    }
    public void OnJumpButtonHide()
    {
        jumpNextButton.SetActive(false);
        jumpLastButton.SetActive(false);
    }
    public void OnNextJumpButtonShow()
    {
        jumpNextButton.SetActive(true);
        jumpLastButton.SetActive(false);
    }
    /// <summary>
    /// The two-argument form labels both arrows; the one-argument form only labels the next arrow
    /// and is used where the back arrow is hidden.
    /// </summary>
    public void ShowPointsName(string lastPointName,string nextPointName)
    {
        nextTourNameText.text = nextPointName;
        lastTourNameText.text = lastPointName;
    }
    public void ShowPointsName( string nextPointName)
    {
        nextTourNameText.text = nextPointName;
    }

    public void OnFrameHide()
    {
        frameTransform.gameObject.SetActive(false);
    }
    public void OnFrameShow()
    {
        frameTransform.gameObject.SetActive(true);
    }
    /// <summary>
    /// Both values are applied in world space, not relative to the frame's parent.
    /// </summary>
    public void OnFramePosFixed(Vector3 pos,Vector3 rot)
    {
        frameTransform.position = pos;
        frameTransform.eulerAngles = rot;
    }
    public void ShowPointName(string pointName)
    {
        pointNameText.text = pointName;
    }
    //展示各个点的名字
    public void ShowtItalyPointName(int index)
    {
        // The index is used directly with no range check, so it must lie within the tour's own
        // sight count, e.g. 0 to 3 for this four-sight list.
        pointNameText.text = _italyNameArray[index];
    }
    public void ShowCulPointName(int index)
    {
        pointNameText.text = _ancCultureNameArray[index];
    }
    public void ShowTynePointName(int index)
    {
        pointNameText.text = _tyneNameArray[index];
    }
    public void ShowFiveAvePointName(int index)
    {
        pointNameText.text = _fiveAvenueNameArray[index];
    }
    public void ShowTJSquarePointName(int index)
    {
        pointNameText.text = _squareTJNameArray[index];
    }

    //点位跳转功能
    public void OnItalyNextPointJump(int pointIndex)
    {
        // Labels wrap around the four sights: index 0 shows last 3 and next 1, and index 3 shows
        // last 2 and next 0. Middle indices use index minus and plus one, e.g. 2 gives 1 and 3.
        OnJumpButtonShow();
        OnFrameShow();
        if(pointIndex == 0)
        {
            ShowPointsName(_italyNameArray[3],_italyNameArray[1]);
        }
        else if(pointIndex == 3)
        {
            ShowPointsName(_italyNameArray[2], _italyNameArray[0]);
        }
        else
        {
            ShowPointsName(_italyNameArray[pointIndex-1], _italyNameArray[pointIndex+1]);
        }
        // The pose uses the same index, so it must be 0 to 3 here.
        OnFramePosFixed(italyPosArray[pointIndex], italyRotArray[pointIndex]);
    }

    //点位跳转功能
    public void OnAncCultureNextPointJump(int pointIndex)
    {
        OnJumpButtonShow();
        OnFrameShow();
        // With five sights the wrap uses 4: index 0 labels 4 and 1, and index 4 labels 3 and 0.
        if (pointIndex == 0)
        {
            ShowPointsName(_ancCultureNameArray[4], _ancCultureNameArray[1]);
        }
        else if (pointIndex == 4)
        {
            ShowPointsName(_ancCultureNameArray[3], _ancCultureNameArray[0]);
        }
        else
        {
            ShowPointsName(_ancCultureNameArray[pointIndex - 1], _ancCultureNameArray[pointIndex + 1]);
        }
        OnFramePosFixed(ancCulturePosArray[pointIndex], ancCultureRotArray[pointIndex]);
    }
    //点位跳转功能
    public void OnTyneNextPointJump(int pointIndex)
    {
        // Only the next arrow is shown, so the two sights of this tour alternate through that
        // single button.
        OnNextJumpButtonShow();
        // Index 0 hides the frame and labels the arrow with sight 1. Any other index shows the
        // frame at the single stored pose and labels the arrow with sight 0.
        if (pointIndex == 0)
        {
            OnFrameHide();
            ShowPointsName(_tyneNameArray[1]);
        }
        else
        {
            OnFrameShow();
            ShowPointsName(_tyneNameArray[0]);
            OnFramePosFixed(tynePosArray[0], tyneRotArray[0]);
        }
    }

    //点位跳转功能
    public void OnFiveAvenueNextPointJump(int pointIndex)
    {
        OnJumpButtonShow();
        OnFrameShow();
        // Same five-sight wrap: 0 gives 4 and 1, 4 gives 3 and 0, others their neighbours.
        if (pointIndex == 0)
        {
            ShowPointsName(_fiveAvenueNameArray[4], _fiveAvenueNameArray[1]);
        }
        else if (pointIndex == 4)
        {
            ShowPointsName(_fiveAvenueNameArray[3], _fiveAvenueNameArray[0]);
        }
        else
        {
            ShowPointsName(_fiveAvenueNameArray[pointIndex - 1], _fiveAvenueNameArray[pointIndex + 1]);
        }
        OnFramePosFixed(fiveAvenuePosArray[pointIndex], fiveAvenueRotArray[pointIndex]);
    }
    //点位跳转功能
    public void OnTJSquareNextPointJump(int pointIndex)
    {
        OnJumpButtonShow();
        OnFrameShow();
        // Four-sight wrap: 0 gives 3 and 1, 3 gives 2 and 0.
        if (pointIndex == 0)
        {
            ShowPointsName(_squareTJNameArray[3], _squareTJNameArray[1]);
        }
        else if (pointIndex == 3)
        {
            ShowPointsName(_squareTJNameArray[2], _squareTJNameArray[0]);
        }
        else
        {
            ShowPointsName(_squareTJNameArray[pointIndex - 1], _squareTJNameArray[pointIndex + 1]);
        }
        OnFramePosFixed(squareTJPosArray[pointIndex], squareTJRotArray[pointIndex]);
    }
    public void OnItalyLastPointJump(int pointIndex)
    {
        // The labels depend only on the index passed in, so this gives the same labels and pose as
        // OnItalyNextPointJump for that index; choosing the new index is up to the caller.
        OnJumpButtonShow();
        OnFrameShow();
        if (pointIndex == 3)
        {
            ShowPointsName(_italyNameArray[2], _italyNameArray[0]);
        }
        else if (pointIndex == 0)
        {
            ShowPointsName(_italyNameArray[3], _italyNameArray[1]);
        }
        else
        {
            ShowPointsName(_italyNameArray[pointIndex - 1], _italyNameArray[pointIndex + 1]);
        }
        OnFramePosFixed(italyPosArray[pointIndex], italyRotArray[pointIndex]);
    }
    public void OnAncCultureLastPointJump(int pointIndex)
    {
        // Matches OnAncCultureNextPointJump for the same index, with the same 0 and 4 wrap.
        OnJumpButtonShow();
        OnFrameShow();
        if (pointIndex == 4)
        {
            ShowPointsName( _ancCultureNameArray[3], _ancCultureNameArray[0]);
        }
        else if (pointIndex == 0)
        {
            ShowPointsName( _ancCultureNameArray[4], _ancCultureNameArray[1]);
        }
        else
        {
            ShowPointsName( _ancCultureNameArray[pointIndex - 1], _ancCultureNameArray[pointIndex + 1]);
        }
        OnFramePosFixed(ancCulturePosArray[pointIndex], ancCultureRotArray[pointIndex]);
    }
    public void OnFiveAvenueLastPointJump(int pointIndex)
    {
        // Matches the next-jump version for the same index, wrapping at 0 and 4.
        OnJumpButtonShow();
        OnFrameShow();
        if (pointIndex == 4)
        {
            ShowPointsName(_fiveAvenueNameArray[3], _fiveAvenueNameArray[0]);
        }
        else if (pointIndex == 0)
        {
            ShowPointsName(_fiveAvenueNameArray[4], _fiveAvenueNameArray[1]);
        }
        else
        {
            ShowPointsName(_fiveAvenueNameArray[pointIndex - 1], _fiveAvenueNameArray[pointIndex + 1]);
        }
        OnFramePosFixed(fiveAvenuePosArray[pointIndex], fiveAvenueRotArray[pointIndex]);
    }
    public void OnTJSquareLastPointJump(int pointIndex)
    {
        // Matches the next-jump version for the same index, wrapping at 0 and 3.
        OnJumpButtonShow();
        OnFrameShow();
        if (pointIndex == 3)
        {
            ShowPointsName(_squareTJNameArray[2], _squareTJNameArray[0]);
        }
        else if (pointIndex == 0)
        {
            ShowPointsName(_squareTJNameArray[3], _squareTJNameArray[1]);
        }
        else
        {
            ShowPointsName(_squareTJNameArray[pointIndex - 1], _squareTJNameArray[pointIndex + 1]);
        }
        OnFramePosFixed(squareTJPosArray[pointIndex], squareTJRotArray[pointIndex]);
    }


    private void OnFramesClick()
    {
      
    }

    /// <summary>
    /// Returns the asset key, not the display name, of the sight at the index; no range check is
    /// made.
    /// </summary>
    public string OnItalyFramesClick(int pointIndex)
    {
        return italyNameArray[pointIndex];
    }
    public string OnAncCultureFramesClick(int pointIndex)
    {
        return ancCultureNameArray[pointIndex];
    }
    public string OnFrameTyneFramesClick(int pointIndex)
    {
        return tyneNameArray[pointIndex];
    }
    public string OnFiveAvenueFramesClick(int pointIndex)
    {
        return fiveAvenueNameArray[pointIndex];
    }
    public string OnTJSquareFramesClick(int pointIndex)
    {
        return squareTJNameArray[pointIndex];
    }

    public string OnOtherPointsFramesClick(int pointIndex)
    {
        // Index 8 returns the literal text "null", not a null reference. Other indices are shifted
        // down by six, so 6 and 7 map to entries 0 and 1, and 9 to 13 map to entries 3 to 7.
        if(pointIndex != 8)
            return otherTourNameArray[pointIndex-6];
        else
            return "null";
    }

    //按钮
    public void OnButtonItalyClick()
    {
        // Opening a tour puts the frame on sight 0 and labels the arrows with the last and second
        // sights. This matches what the jump methods give for index 0, so later jumps continue
        // from there.
        OnJumpButtonShow();
        OnFrameShow();
        OnFramePosFixed(italyPosArray[0], italyRotArray[0]);
        ShowPointsName(_italyNameArray[3], _italyNameArray[1]);
        ShowPointName(_italyNameArray[0]);
    }
    public void OnButtonCulClick()
    {
        OnJumpButtonShow();
        OnFrameShow();
        OnFramePosFixed(ancCulturePosArray[0],ancCultureRotArray[0]);
        ShowPointsName(_ancCultureNameArray[4], _ancCultureNameArray[1]);
        ShowPointName(_ancCultureNameArray[0]);
    }
    public void OnButtonTyneClick()
    {
        // This tour opens with the frame hidden and only the next arrow shown, the same state
        // OnTyneNextPointJump sets for index 0.
        OnNextJumpButtonShow();
        OnFrameHide();
        ShowPointsName(_tyneNameArray[1]);
        ShowPointName(_tyneNameArray[0]);
    }
    public void OnButtonFiveAveClick()
    {
        OnJumpButtonShow();
        OnFrameShow();
        OnFramePosFixed(fiveAvenuePosArray[0],fiveAvenueRotArray[0]);
        ShowPointsName(_fiveAvenueNameArray[4], _fiveAvenueNameArray[1]);
        ShowPointName(_fiveAvenueNameArray[0]);
    }
    public void OnButtonJWsquClick()
    {
        OnJumpButtonShow();
        OnFrameShow();
        OnFramePosFixed(squareTJPosArray[0],squareTJRotArray[0]);
        ShowPointsName(_squareTJNameArray[3], _squareTJNameArray[1]);
        ShowPointName(_squareTJNameArray[0]);
    }

    public void OnButtonTJeyeClick()
    {
        // Standalone sights hide both arrows. Each handler pairs one fixed entry of the other-tour
        // pose arrays with a display name written out in place.
        OnJumpButtonHide();
        OnFrameShow();
        OnFramePosFixed(otherTourPosArray[0],otherTourRotArray[0]);
        ShowPointName("天津之眼");
    }
    public void OnButtonWaterParkClick()
    {
        OnJumpButtonHide();
        OnFrameShow();
        OnFramePosFixed(otherTourPosArray[1], otherTourRotArray[1]);
        ShowPointName("水上公园");
    }
    public void OnButtonNSClick()
    {
        OnJumpButtonHide();
        // This sight hides the frame, so entry 2 of the other-tour pose arrays is not read.
        OnFrameHide();
        ShowPointName("南市食品街");
    }
    public void OnButtonSkyTowerClick()
    {
        OnJumpButtonHide();
        OnFrameShow();
        OnFramePosFixed(otherTourPosArray[3], otherTourRotArray[3]);
        ShowPointName("天塔");
    }
    public void OnButtonXKClick()
    {
        OnJumpButtonHide();
        OnFrameShow();
        OnFramePosFixed(otherTourPosArray[4], otherTourRotArray[4]);
        ShowPointName("西开大教堂");
    }
    public void OnButtonDrumTowerClick()
    {
        OnJumpButtonHide();
        OnFrameShow();
        OnFramePosFixed(otherTourPosArray[5], otherTourRotArray[5]);
        ShowPointName("鼓楼");
    }
    public void OnButtonChinaHouseClick()
    {
        OnJumpButtonHide();
        OnFrameShow();
        OnFramePosFixed(otherTourPosArray[6], otherTourRotArray[6]);
        ShowPointName("瓷房子");
    }
    public void OnButtonMLCGClick()
    {
        OnJumpButtonHide();
        OnFrameShow();
        // Uses the last entry, 7, of the other-tour pose arrays.
        OnFramePosFixed(otherTourPosArray[7], otherTourRotArray[7]);
        ShowPointName("名流茶馆");
    }

}
