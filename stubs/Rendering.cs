// Stand-in for Unity's camera, rendering, UI and sound: nothing is drawn or heard here, so these
// keep their state and the speaker prints what it plays.
using System;

namespace UnityEngine
{
    /// <summary>Orthographic camera looking along its forward on a fixed screen of pixels.</summary>
    public class Camera : Component
    {
        public const float width = 1080, height = 1920;
        public float orthographicSize = 5;

        public static Camera main => SceneManagement.SceneManager.objects.Find(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();

        // x and y in pixels, z the depth along the view.
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unit = 2 * orthographicSize / height;
            return transform.position + transform.rotation * new Vector3((point.x - width / 2) * unit, (point.y - height / 2) * unit, point.z);
        }

        public Ray ScreenPointToRay(Vector3 point) =>
            new(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), transform.rotation * new Vector3(0, 0, 1));
    }

    public class LineRenderer : Behaviour
    {
        public Color startColor, endColor;
        public void SetPositions(Vector3[] positions) { }
    }

    public class Material { public Color color; }
    public class MeshRenderer : Component { public Material material = new(); }
    public class Sprite : Object { }

    public class ChromaticAberration : Component { public float intensity; }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound " + clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { public Sprite sprite; }
    public class Text : Component { public string text; }
}
