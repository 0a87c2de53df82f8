// Stand-in for Unity's built-in components and assets (renderers, materials, camera, canvas, animation, audio, light):
// plain stand-ins that keep the values set on them so that results can be read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object { }
    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        // A valid PNG of the texture's size (a blank placeholder picture).
        public byte[] EncodeToPNG() { return Png.Blank(Math.Max(1, width), Math.Max(1, height)); }
    }
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" }; }
    }
    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }
    public sealed class AudioClip : Object { public float length { get; set; } = 1; }
    public sealed class Flare : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Color GetColor(string name) { return m_Colors.TryGetValue(name, out var c) ? c : Color.white; }
        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public float GetFloat(string name) { return m_Floats.TryGetValue(name, out var f) ? f : 0; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public Texture GetTexture(string name) { return m_Textures.TryGetValue(name, out var t) ? t : null; }
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public Vector2 GetTextureOffset(string name) { return m_Offsets.TryGetValue(name, out var v) ? v : Vector2.zero; }
        public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material[] materials { get; set; } = new Material[0];
        /// <summary>
        /// The same array as materials in this stub, whereas Unity's materials getter hands back
        /// per-renderer copies, so in Unity edits made through materials leave sharedMaterials
        /// untouched.
        /// </summary>
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        public Material material
        {
            get { if (materials.Length == 0) materials = new[] { new Material { name = name } }; return materials[0]; }
            set { if (materials.Length == 0) materials = new[] { value }; else materials[0] = value; }
        }
        /// <summary>
        /// This is the same object as material here, so a change made through either one shows in
        /// both. In Unity, the material getter first instantiates a copy for this renderer, and
        /// later edits go to that copy, not to the shared material.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> m_Weights = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) { m_Weights[index] = value; }
        public float GetBlendShapeWeight(int index) { return m_Weights.TryGetValue(index, out var v) ? v : 0; }
    }
    public sealed class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
        public Sprite sprite { get; set; }
    }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4 }
    public enum ParticleSystemRenderSpace { View = 0, World = 1, Local = 2, Facing = 3, Velocity = 4 }
    public sealed class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderSpace alignment { get; set; }
        public ParticleSystemRenderMode renderMode { get; set; }
    }
    public sealed class ParticleSystem : Component
    {
        public int playCount { get; private set; }
        public bool isPlaying { get; private set; }
        public void Play() { playCount++; isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }
    public class Collider : Component { public bool enabled { get; set; } = true; }
    public class BoxCollider : Collider { }
    public sealed class Rigidbody : Component { public bool freezeRotation { get; set; } }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var go in EngineLoop.SceneObjects())
                {
                    if (!go.activeInHierarchy) continue;
                    var c = go.GetComponent<Camera>();
                    if (c == null || !c.enabled) continue;
                    // If no enabled camera is tagged MainCamera, the loop ends and the first
                    // enabled camera of any tag is returned. Unity's Camera.main gives null in
                    // that case.
                    if (go.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }
        // A simple perspective projection onto a Screen.width x Screen.height screen.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = local.z == 0 ? 1e-5f : local.z;
            return new Vector3(Screen.width * 0.5f + local.x * f / z, Screen.height * 0.5f + local.y * f / z, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float f = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            var local = new Vector3((position.x - Screen.width * 0.5f) * position.z / f, (position.y - Screen.height * 0.5f) * position.z / f, position.z);
            return transform.position + transform.rotation * local;
        }
    }
    public sealed class Canvas : Behaviour { public Camera worldCamera { get; set; } }
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
    public sealed class Light : Behaviour
    {
        public Flare flare { get; set; }
        public float intensity { get; set; } = 1;
        public float range { get; set; } = 10;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        public float speed { get; set; } = 1;
        // The last state played, its layer and normalized time: what the user would see.
        public string CurrentState { get; private set; }
        public float CurrentNormalizedTime { get; private set; }
        public void Play(string stateName) { Play(stateName, -1, 0); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0); }
        /// <summary>
        /// This only records the name and the time. No state machine runs, so the parameters set
        /// below never cause transitions, and a trigger stays set.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; CurrentNormalizedTime = normalizedTime; }
        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) { return m_Params.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public int GetInteger(string name) { return m_Params.TryGetValue(name, out var v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { m_Params[name] = value; }
        public void SetTrigger(string name) { m_Params[name] = true; }
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public float length { get; set; } = 1;
        public float speed { get; set; } = 1;
        public float time { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        AnimationState m_Playing;
        public AnimationState this[string name]
        {
            get
            {
                // An unknown name creates a new state here, so Play always returns true. Unity's
                // indexer gives null and Play returns false for a clip the component does not
                // have.
                if (!m_States.TryGetValue(name, out var s)) m_States[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public bool isPlaying { get { return m_Playing != null; } }
        public string clipPlaying { get { return m_Playing?.name; } }
        public bool Play(string animation)
        {
            m_Playing = this[animation];
            if (m_Playing.speed >= 0 && m_Playing.time >= m_Playing.length) m_Playing.time = 0;
            return true;
        }
        public bool Play() { return m_Playing != null && Play(m_Playing.name); }
        public void Stop() { m_Playing = null; }
        // A message the loop sends while the component is active and enabled, like a script's.
        void Update()
        {
            if (m_Playing == null) return;
            m_Playing.time += Time.deltaTime * m_Playing.speed;
            if (m_Playing.time >= m_Playing.length || m_Playing.time < 0) Stop();
        }
    }

    public static class AudioListener { public static float volume { get; set; } = 1; }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1;
        /// <summary>
        /// isPlaying stays true until Stop or Pause, because nothing here ends playback once the
        /// clip's length has passed, as Unity does for a non-looping source.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    static class Png
    {
        // A blank white RGB PNG (uncompressed deflate blocks).
        internal static byte[] Blank(int w, int h)
        {
            var raw = new System.IO.MemoryStream();
            for (int y = 0; y < h; y++) { raw.WriteByte(0); for (int x = 0; x < w * 3; x++) raw.WriteByte(255); }
            var z = new System.IO.MemoryStream();
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var o = new System.IO.MemoryStream();
            o.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new System.IO.MemoryStream();
            WriteInt(ihdr, w); WriteInt(ihdr, h); ihdr.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(o, "IHDR", ihdr.ToArray()); Chunk(o, "IDAT", z.ToArray()); Chunk(o, "IEND", new byte[0]);
            return o.ToArray();
        }
        static void WriteInt(System.IO.Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }
        static void Chunk(System.IO.Stream s, string type, byte[] data)
        {
            WriteInt(s, data.Length);
            var td = new byte[4 + data.Length];
            System.Text.Encoding.ASCII.GetBytes(type).CopyTo(td, 0); data.CopyTo(td, 4);
            s.Write(td);
            uint c = 0xffffffff;
            foreach (var b in td) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1; }
            WriteInt(s, (int)~c);
        }
    }
}
