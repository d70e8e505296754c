// Stand-in for Unity's UnityEngine.UI.Text and UnityEngine.Video.VideoClip: only what the scripts
// in src/ name.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
    }
}
