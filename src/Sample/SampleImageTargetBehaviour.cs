/*
 * Reacts to EasyAR image-target events for one card. On load it reads the card's asset bundle from
 * persistent storage into InfoManager. On found it waits half a second, places a model under the
 * target and shows or hides the video and audio buttons. The model comes from InfoManager's
 * bundle, or from the JXW prefab when SceneNameDic marks the card true. If no bundle is registered
 * yet, GetRes loads it instead of placing a model, so a later find places it; losing the target
 * hides both buttons, cancels a pending GetRes and stops the Canvas audio.
 */
using UnityEngine;
using EasyAR;
using UnityEngine.UI;

namespace Sample
{
    public class SampleImageTargetBehaviour : ImageTargetBehaviour
    {
        /// <summary>
        /// The instance placed by GetRes, kept so a later find can snap it back to the target
        /// centre.
        /// </summary>
        GameObject model;
        Transform videoBtn;
        Transform audioBtn;
        /// <summary>
        /// Built per behaviour in Awake; GetRes indexes both of its tables by Target.Uid, so a uid
        /// absent from them throws KeyNotFoundException there.
        /// </summary>
        SceneNameDic sceneNamedic; //创建场景名词典,找出带有动画的01卡片
        GameObject JXWmodel;  //津湾动画控制模型


        protected override void Awake()
        {
            base.Awake();
            sceneNamedic = new SceneNameDic();
            TargetFound += OnTargetFound;
            TargetLost += OnTargetLost;
            TargetLoad += OnTargetLoad;
            TargetUnload += OnTargetUnload;
            // Loaded once per behaviour; Resources.Load gives null if no prefab exists at that
            // path.
            JXWmodel = Resources.Load("Prefabs/JXW") as GameObject;
            

        }
        private void OnEnable()
        {
            // Looked up on each enable; GameObject.Find sees only active objects, so ARPanel must
            // be active at this point.
            videoBtn = GameObject.Find("ARPanel").transform.Find("VideoBtn");
            audioBtn = GameObject.Find("ARPanel").transform.Find("audioBtn");
        }
        void OnTargetFound(TargetAbstractBehaviour behaviour)
        {
            // The shared uid names the card found last; GetRes reads this card's own video and
            // audio through Target.Uid, as another card may be found within the delay.
            InfoManager.instance.uid = Target.Uid;
            // Invoked by name, so OnTargetLost can cancel it with the same string.
            Invoke("GetRes", 0.5f);
        }

        private void GetRes()
        {

            //每次执行，让模型立刻回到中心
            if (model != null)
            {
                // Undoes any offset the model gained since it was placed, before the other checks
                // run.
                model.transform.localPosition = Vector3.zero;
            }

            if (InfoManager.instance.ABInfo.ContainsKey(Target.Uid))
            {
                //添加模型
                if (this.transform.childCount < 1 && !sceneNamedic.sceneDic[Target.Uid])
                {
                    // A model is added only while the target has no child, so repeated finds reuse
                    // the first one; it sits a quarter unit up and scales with target width, e.g.
                    // width 250 gives 0.5 on each axis.
                    model = Instantiate(InfoManager.instance.GetModel(Target.Uid), transform);
                    model.name = Target.Uid + "model";
                    model.transform.localPosition = Vector3.zero + Vector3.up / 4;  
                    model.transform.localEulerAngles = new Vector3(-103, 0, 179);
                    model.transform.localScale = new Vector3(Target.Size.x / 500, Target.Size.x / 500, Target.Size.x / 500);

                    model.AddComponent<OtherModel>();
                }
                else if (this.transform.childCount < 1 && sceneNamedic.sceneDic[Target.Uid])  //古建筑模型
                {
                    // Cards marked true in sceneDic get the JXW prefab instead of their bundle
                    // model.
                    model = Instantiate(JXWmodel, transform);
                    model.name = JXWmodel.name;
                    model.transform.localPosition = Vector3.zero + Vector3.up / 4;
                    model.transform.localEulerAngles = new Vector3(-90, 180, 0);

                    // Starts at zero scale, so it stays invisible until its scale is changed.
                    model.transform.localScale = Vector3.zero;

                }
                //添加视频
                if (InfoManager.instance.GetVideo(Target.Uid) == null || !sceneNamedic.videoDic[Target.Uid])
                {
                    // The video button shows only when a clip exists and videoDic marks the card
                    // true; failing either check hides it.
                    videoBtn.gameObject.SetActive(false);
                }
                else if (InfoManager.instance.GetVideo(Target.Uid) != null && sceneNamedic.videoDic[Target.Uid])
                {
                    videoBtn.gameObject.SetActive(true);
                }
                /////添加音频
                if (InfoManager.instance.GetAudio(Target.Uid) == null)
                {
                    // Audio needs only a clip, with no table check.
                    audioBtn.gameObject.SetActive(false);
                }
                else
                {
                    audioBtn.gameObject.SetActive(true);
                }

            }
            else
            {
                // Without a registered bundle nothing is placed on this find; the bundle is read
                // from disk unless isDownLoad is set, and a later find places the model.
                if (this.transform.childCount < 1 && !InfoManager.instance.isDownLoad)
                {
                    LoadFileAsync();
                }

                
            }
        }

        void LoadFileAsync()
        {
            // Path is persistentDataPath/AssetBundle/<uid>.assetbundle; LoadFromFile returns null
            // when the file is missing, and then nothing is registered.
            AssetBundle bundle = AssetBundle.LoadFromFile(Application.persistentDataPath + "/AssetBundle" + "/" + Target.Uid + ".assetbundle");
            if (bundle!=null)
            {
                InfoManager.instance.AddABInfo(Target.Uid, bundle);
            }

        }
        
        void OnTargetLost(TargetAbstractBehaviour behaviour)
        {
            Debug.Log("Lost: " + Target.Id);
            videoBtn.gameObject.SetActive(false);
            audioBtn.gameObject.SetActive(false);
            // Stops a GetRes still pending from a find within the last half second.
            CancelInvoke("GetRes");
            // Stops whatever the Canvas AudioSource is playing, not only this card's clip.
            GameObject.Find("Canvas").GetComponent<AudioSource>().Stop();
        }

        void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {
            // Reads the same bundle file as LoadFileAsync at target load time, then calls
            // ShowUILoading2 whether or not the file was found.
            if (!InfoManager.instance.isDownLoad)
            {
                AssetBundle bundle = AssetBundle.LoadFromFile(Application.persistentDataPath + "/AssetBundle" + "/" + Target.Uid + ".assetbundle");
                if (bundle != null)
                {
                    InfoManager.instance.AddABInfo(Target.Uid, bundle);
                }
                ViveUI.ShowUILoading2();
            }
            
        }

        void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {
            Debug.Log("Unload target (" + status + "): " + Target.Id + " (" + Target.Name + ")  -> " + tracker);
        }
    }
}
