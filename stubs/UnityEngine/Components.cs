// Stand-in for Unity's components and assets that the scripts in src/ call: Camera (a plain
// pinhole), Renderer and Material, AudioSource, Animator, TextMesh, AssetBundle (a text file of
// asset names) and WWW (a real HTTP GET). Nothing is drawn or heard; the host prints their state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// A pinhole at the camera's position looking along +z, 60 degrees of vertical view; the two
    /// conversions are exact inverses, z being the depth.
    /// </summary>
    public class Camera : Component
    {
        static readonly float focal = Screen.height / 2f / (float)Math.Tan(Math.PI / 6);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(Screen.width / 2f + focal * d.x / d.z, Screen.height / 2f + focal * d.y / d.z, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - Screen.width / 2f) * position.z / focal, (position.y - Screen.height / 2f) * position.z / focal, position.z);
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(byte[] data)
        {
            this.data = data;
        }

        public byte[] data { get; }
    }

    public class Material : Object
    {
        public Texture2D mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        Material instance;

        public Material material
        {
            get { return instance ?? (instance = new Material()); }
            set { instance = value; }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    /// <summary>
    /// Keeps the parameters set; the current state's normalizedTime grows by one a second from the
    /// first time it is asked for.
    /// </summary>
    public class Animator : Component
    {
        Dictionary<string, object> values;
        float start = -1;

        public Dictionary<string, object> parameterValues
        {
            get { return values ?? (values = new Dictionary<string, object>()); }
        }

        public void SetInteger(string name, int value)
        {
            parameterValues[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameterValues[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (start < 0)
            {
                start = Time.time;
            }
            return new AnimatorStateInfo { normalizedTime = Time.time - start };
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    /// <summary>
    /// A bundle file here is a text file listing its asset names, one a line.
    /// </summary>
    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            AssetBundle bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
            foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l != ""))
            {
                bundle.assets[line] = null;
            }
            return bundle;
        }

        /// <summary>
        /// The asset of that name as a T, made on first load; null for a name the bundle lacks.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (!assets.TryGetValue(name, out Object asset))
            {
                return null;
            }
            if (asset == null)
            {
                asset = typeof(T) == typeof(GameObject) ? Engine.Asset(name) : (Object)Activator.CreateInstance(typeof(T));
                asset.name = name;
                assets[name] = asset;
            }
            return asset as T;
        }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task download;
        readonly string url;
        byte[] data;

        public WWW(string url)
        {
            this.url = url;
            download = Get();
        }

        public bool isDone
        {
            get { return download.IsCompleted; }
        }

        public string error { get; private set; }

        public Texture2D texture
        {
            get { return new Texture2D(data) { name = url }; }
        }

        internal void Wait()
        {
            download.Wait();
        }

        public void Dispose()
        {
            data = null;
        }

        async Task Get()
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        data = await response.Content.ReadAsByteArrayAsync();
                    }
                    else
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
