/*
 * Two lookup tables keyed by card uid, filled by the constructor. GetRes in
 * SampleImageTargetBehaviour reads sceneDic to choose between the JXW prefab and the card's bundle
 * model, and videoDic to decide whether the video button may show. Both tables hold the same 26
 * uids in the same order.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneNameDic 
{
    /// <summary>
    /// True sends GetRes to the JXW prefab and false to the model from the card's own bundle; 18 of
    /// the 26 uids are true.
    /// </summary>
    public Dictionary<string, bool> sceneDic;

    /// <summary>
    /// The video button shows only for true entries that also have a clip; 4 of the 26 uids are
    /// true.
    /// </summary>
    public Dictionary<string, bool> videoDic;

    /// <summary>
    /// Each SampleImageTargetBehaviour builds its own instance in Awake, so these tables are filled
    /// once per target rather than shared.
    /// </summary>
    public SceneNameDic()
    {
        //true有动画，无false
        sceneDic = new Dictionary<string, bool>();
        videoDic = new Dictionary<string, bool>();

        // Each uid must be unique within a table, as Dictionary.Add throws ArgumentException on a
        // repeat and the constructor then fails.
        sceneDic.Add("e11248fd-d8d7-4d12-bbed-327536b10517", true);

        sceneDic.Add("624a0467-4583-47a7-a526-8e6eb2b6c22c", true);

        sceneDic.Add("df018a57-e995-4430-985e-269cf75fbeb5", false);

        sceneDic.Add("ba2e871b-5bc8-47bb-a61f-dc3f66d66290", true);

        sceneDic.Add("5517786d-cfef-4a34-8041-8a189c174422", true);

        sceneDic.Add("1fed5d1c-27be-4d87-9fb8-44db328fd7c5", true);

        sceneDic.Add("b55eb952-05f0-4c0e-bb0d-c70363b01e83", false);

        sceneDic.Add("3fb239f6-0130-4c6c-bcff-e6b7890fcbf6", true);

        sceneDic.Add("7941e97a-8245-43b7-b8a6-d1274e66658f", true);

        sceneDic.Add("f1828bc7-1ee7-48f0-a386-181d0777a4da", true);

        sceneDic.Add("79853d81-2b56-4486-8c87-19edad0bde85", true);

        sceneDic.Add("4002c26b-c410-42fe-bd24-53890760b01b", true);

        sceneDic.Add("f3fc4883-204b-47ad-8b34-59abc00afab7", true);

        sceneDic.Add("d67027aa-1d49-494a-a583-85fd7131c4ed", true);

        sceneDic.Add("beee1f2c-a3f6-4b43-ad67-c0fa7dc5482d", false);

        sceneDic.Add("b319de06-40fe-4b61-84b1-a42b601b09c3", false);

        sceneDic.Add("09adef0a-ac8e-4ebf-ab99-2ce657ddc77b", true);

        sceneDic.Add("ba0eca8a-c53e-49c1-8b5e-f1d17b1dde8c", true);

        sceneDic.Add("f8067213-ef76-4518-94c0-22b9c417a7f2", false);

        sceneDic.Add("49491b53-e327-40b8-93dd-30677a2b186d", true);
       
        sceneDic.Add("45458275-100b-4e92-addd-24bffac54196", true);

        sceneDic.Add("e52103ed-899a-461e-963d-98e2b4e554f4", false);

        sceneDic.Add("5aacdf99-e20a-4edc-bb68-aaf74e1bfcc5", false);

        sceneDic.Add("1bf6cd5e-258e-49b9-9903-675d6967bd15", false);

        sceneDic.Add("e2beaa22-b91d-4f63-905b-8d91f90eb0e0", true);

        sceneDic.Add("76ba7990-afb1-4ae0-8928-42b74837189b", true);


        //名词典
        Debug.Log("k开始");
        // A uid added to one table but not the other can throw KeyNotFoundException in GetRes when
        // that card is found, so both lists must change together.
        videoDic.Add("e11248fd-d8d7-4d12-bbed-327536b10517", false);

        videoDic.Add("624a0467-4583-47a7-a526-8e6eb2b6c22c", false);

        videoDic.Add("df018a57-e995-4430-985e-269cf75fbeb5", false);

        videoDic.Add("ba2e871b-5bc8-47bb-a61f-dc3f66d66290", false);

        videoDic.Add("5517786d-cfef-4a34-8041-8a189c174422", false);

        videoDic.Add("1fed5d1c-27be-4d87-9fb8-44db328fd7c5", false);

        videoDic.Add("b55eb952-05f0-4c0e-bb0d-c70363b01e83", false);

        videoDic.Add("3fb239f6-0130-4c6c-bcff-e6b7890fcbf6", false);

        videoDic.Add("7941e97a-8245-43b7-b8a6-d1274e66658f", true);

        videoDic.Add("f1828bc7-1ee7-48f0-a386-181d0777a4da", false);

        videoDic.Add("79853d81-2b56-4486-8c87-19edad0bde85", false);

        videoDic.Add("4002c26b-c410-42fe-bd24-53890760b01b", false);

        videoDic.Add("f3fc4883-204b-47ad-8b34-59abc00afab7", false);

        videoDic.Add("d67027aa-1d49-494a-a583-85fd7131c4ed", false);

        videoDic.Add("beee1f2c-a3f6-4b43-ad67-c0fa7dc5482d", false);

        videoDic.Add("b319de06-40fe-4b61-84b1-a42b601b09c3", false);

        videoDic.Add("09adef0a-ac8e-4ebf-ab99-2ce657ddc77b", true);

        videoDic.Add("ba0eca8a-c53e-49c1-8b5e-f1d17b1dde8c", false);

        videoDic.Add("f8067213-ef76-4518-94c0-22b9c417a7f2", false);

        videoDic.Add("49491b53-e327-40b8-93dd-30677a2b186d", true);

        videoDic.Add("45458275-100b-4e92-addd-24bffac54196", false);

        videoDic.Add("e52103ed-899a-461e-963d-98e2b4e554f4", false);

        videoDic.Add("5aacdf99-e20a-4edc-bb68-aaf74e1bfcc5", false);

        // The only uid marked false in sceneDic but true here, so its bundle model and its video
        // button can both appear.
        videoDic.Add("1bf6cd5e-258e-49b9-9903-675d6967bd15", true);

        videoDic.Add("e2beaa22-b91d-4f63-905b-8d91f90eb0e0", false);

        videoDic.Add("76ba7990-afb1-4ae0-8928-42b74837189b", false);

    }

}
