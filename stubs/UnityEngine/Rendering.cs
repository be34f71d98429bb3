// Stands in for the Unity engine: rendering and animation kept as data, since nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        // One Shader per name.
        public static Shader Find(string name)
        {
            if (!shaders.ContainsKey(name)) shaders[name] = new Shader { name = name };
            return shaders[name];
        }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader) => this.shader = shader;

        public Material(Material source) => shader = source.shader;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public Material material = new Material(Shader.Find("Sprites/Default"));
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        // The first active camera.
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class AnimationClip : Object { }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// The controller, scene data given by the host's part: picks the clip's name from the bools.
        /// </summary>
        public Func<Animator, string> controller;

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) =>
            new[] { new AnimatorClipInfo { clip = new AnimationClip { name = controller?.Invoke(this) } } };

        // Every clip here is a placeholder, of length 0.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
    }

    public enum FontStyle { Normal, Italic }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text = "";
        public FontStyle fontStyle;
    }
}
