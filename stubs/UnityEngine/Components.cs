// Stand-in for Unity's built-in components and assets (UnityEngine): Renderer, Material, Texture,
// AudioSource, Collider and Animation. Nothing is drawn or played; each keeps the state the scripts
// set, so that the host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture
    {
        public string name;
    }

    public class Material
    {
        public string name;
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetColor(string propertyName, Color color)
        {
            colors[propertyName] = color;
        }

        public Color GetColor(string propertyName)
        {
            colors.TryGetValue(propertyName, out Color color);
            return color;
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            textures.TryGetValue(propertyName, out Texture texture);
            return texture;
        }
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
    }

    public class Collider : Component
    {
    }

    public class AnimationClip
    {
        public float length;
    }

    public class Animation : Component
    {
        public AnimationClip clip;
        private float startTime = float.NegativeInfinity;

        public void Play()
        {
            startTime = Time.time;
        }

        /// <summary>
        /// True while less than the clip's length has passed since Play.
        /// </summary>
        public bool isPlaying
        {
            get { return Time.time - startTime < clip.length; }
        }
    }
}
