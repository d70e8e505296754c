/*
 * Keeps a scene-wide singleton that maps picture keys to display names, in a dictionary filled
 * once when Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllPics : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach it from their own Start; with several instances,
    /// the last one to wake is the one kept.
    /// </summary>
    public static AllPics instance;
    
    /// <summary>
    /// Empty until Start has run DicInit, so lookups made earlier, such as from another script's
    /// Awake, find no entries.
    /// </summary>
    public Dictionary<string, string> allPicsDic = new Dictionary<string, string>();

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        DicInit();
    }


    /// <summary>
    /// 存放图片英文名称和中文名称 
    /// </summary>
    private void DicInit()
    {
        // Add throws ArgumentException on a repeated key, so each key here must stay unique and
        // DicInit must run only once per instance.
        allPicsDic.Add("TJEye", "天津之眼");
        allPicsDic.Add("WaterPark", "水上公园");
        allPicsDic.Add("NSStreet", "南市食品街");
        allPicsDic.Add("SkyTower", "天塔");
        allPicsDic.Add("XKCathedral", "西开大教堂");
        allPicsDic.Add("DrumpTower", "鼓楼");
        allPicsDic.Add("ChinaHouse", "瓷房子");
        allPicsDic.Add("CeleTeaHouse", "名流茶馆");
        allPicsDic.Add("MarcoPoloSquare", "马可波罗广场");
        allPicsDic.Add("VeniceAquare", "威尼斯广场");
        allPicsDic.Add("YZYResidence", "易昭云故居");
        allPicsDic.Add("ItaBarracks", "意大利兵营");
        allPicsDic.Add("NBFloorCards", "古文化街北门");
        allPicsDic.Add("THTemple", "天后宫");
        allPicsDic.Add("YFResidence", "严复故居");
        allPicsDic.Add("NRZNS", "泥人张");
        allPicsDic.Add("YLQPainting", "杨柳青");
        allPicsDic.Add("ALGChurch", "安立甘教堂");
        allPicsDic.Add("JFBPark", "解放北园");
        allPicsDic.Add("ZXLFormerRes", "张学良故居");
        allPicsDic.Add("MYQuare", "民园广场");
        allPicsDic.Add("PimpleHouse", "疙瘩楼");
        allPicsDic.Add("MNPark", "睦南公园");
        allPicsDic.Add("WestGarden", "民园西里");
        allPicsDic.Add("CenturyBell", "世纪钟");
        allPicsDic.Add("JFBridge", "解放桥");
        allPicsDic.Add("JWTheatre", "津湾剧院");
        allPicsDic.Add("TJRailtation", "天津站");
    }
}
