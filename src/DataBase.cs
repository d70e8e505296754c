using UnityEngine;

/// <summary>
/// Empty base type; TourPointName derives from it.
/// </summary>
public class DataBae 
{
}
/// <summary>
/// One public string per tour point, with each point's Chinese name in its summary. None of the
/// fields has an initial value, so each stays null until it is assigned.
/// </summary>
public class TourPointName:DataBae
{
    /// <summary>
    /// 意大利风情街
    /// </summary>
    public string italianStyleStreet;

    /// <summary>
    /// 古文化街
    /// </summary>
    public string ancientCultureStreet;

    /// <summary>
    /// 于芜大路
    /// </summary>
    public string tyneRoad;

    /// <summary>
    /// 21世纪文化街
    /// </summary>
    public string fiveAvenue;

    /// <summary>
    /// 津湾广场
    /// </summary>
    public string tianJinBaySquare;

    /// <summary>
    /// 天津之眼
    /// </summary>
    public string eyeOfTianJin;

    /// <summary>
    /// 海河
    /// </summary>
    public string haiHeRiver;

    /// <summary>
    /// 盘山
    /// </summary>
    public string panShanMountain;

    /// <summary>
    /// 水上公园
    /// </summary>
    public string waterPark;

    /// <summary>
    /// 南市老街
    /// </summary>
    public string nanShiStreet;

    /// <summary>
    /// 天塔
    /// </summary>
    public string skyTower;

    /// <summary>
    /// 独乐寺
    /// </summary>
    public string duleTemple;

    /// <summary>
    /// 黄破关长城
    /// </summary>
    public string yelloPaaGreatWall;

    /// <summary>
    /// 大沽炮台
    /// </summary>
    public string takuForts;

    /// <summary>
    /// 市内环线
    /// </summary>
    public string middleRing;

    /// <summary>
    /// 北安桥
    /// </summary>
    public string beiAnBridge;

    /// <summary>
    /// 老城西开教堂
    /// </summary>
    public string westDriveCathedral;

    /// <summary>
    /// 滨江道老街
    /// </summary>
    public string binJiangRoad;

    /// <summary>
    /// 鼓楼
    /// </summary>
    public string drumTower;

    /// <summary>
    /// 瓷房子
    /// </summary>
    public string chinaHouse;

    /// <summary>
    /// 大光明桥
    /// </summary>
    public string bigLightBridge;

    /// <summary>
    /// 名流茶馆
    /// </summary>
    public string celebrityTeahouse;
}
