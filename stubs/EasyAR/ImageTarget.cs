// Stand-in for EasyAR's image-target and tracker behaviours: the target the tracker loaded and its
// four events, which the host raises (Found, Lost, Load, Unload) in place of the tracker.
using System;
using UnityEngine;

namespace EasyAR
{
    public class ImageTarget
    {
        public string Uid { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public Vector2 Size { get; set; }
    }

    public class TargetAbstractBehaviour : MonoBehaviour
    {
        public ImageTarget Target { get; set; }

        public event Action<TargetAbstractBehaviour> TargetFound;
        public event Action<TargetAbstractBehaviour> TargetLost;

        protected virtual void Awake()
        {
        }

        /// <summary>
        /// Here the event fires only when the host calls this, with no camera or tracking behind
        /// it.
        /// </summary>
        public void Found()
        {
            TargetFound?.Invoke(this);
        }

        public void Lost()
        {
            TargetLost?.Invoke(this);
        }
    }

    public class ImageTargetBaseBehaviour : TargetAbstractBehaviour
    {
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetLoad;
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetUnload;

        public void Load(ImageTrackerBaseBehaviour tracker, bool status)
        {
            TargetLoad?.Invoke(this, tracker, status);
        }

        public void Unload(ImageTrackerBaseBehaviour tracker, bool status)
        {
            TargetUnload?.Invoke(this, tracker, status);
        }
    }

    public class ImageTargetBehaviour : ImageTargetBaseBehaviour
    {
    }

    public class ImageTrackerBaseBehaviour : MonoBehaviour
    {
    }
}
