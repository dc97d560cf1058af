// Plain stand-in for the Unity engine's media and UI parts (sound, art, cameras, animation, Text,
// Image). Nothing is drawn or played: each change a player would see or hear prints one line.
namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Texture2D : Object { }

    public class Material : Object
    {
        Texture2D texture;
        public Texture2D mainTexture
        {
            get { return texture; }
            set { if (texture != value) Engine.Print($"texture {name}: {value?.name}"); texture = value; }
        }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Engine.Print("sound " + clip?.name);
        /// <summary>
        /// The position is ignored here; Unity plays the clip at that point in the world.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Print("sound " + clip?.name);
    }

    public class Camera : Behaviour
    {
        public Rect rect;
        public float orthographicSize = 5;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Engine.Print($"anim {gameObject.name}: {name}");
        public void SetBool(string name, bool value) => Engine.Print($"anim {gameObject.name}: {name} {value}");
    }

    public class Animation : Behaviour
    {
        public void Play(string animation) => Engine.Print($"anim {gameObject.name}: {animation}");
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = "";
        public string text
        {
            get { return value; }
            set { if (this.value != value) Engine.Print($"text {gameObject.name}: {value}"); this.value = value; }
        }
    }

    public class Image : Behaviour
    {
        Sprite image;
        public Color32 color;
        public Sprite sprite
        {
            get { return image; }
            set { if (image != value) Engine.Print($"sprite {gameObject.name}: {value?.name}"); image = value; }
        }
    }
}
