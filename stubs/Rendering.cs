// Stand-in for Unity's camera, rendering and sound: nothing is drawn, and sounds are printed.
using System;

namespace UnityEngine;

// Orthographic, on a fixed screen: x and y in pixels, z the depth along the view
public class Camera : Component
{
    public const float width = 1080, height = 1920, orthographicSize = 5;

    public static Camera main => SceneManagement.SceneManager.objects.Find(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();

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

public record Material { public Color color; }
public class MeshRenderer : Component { public Material material = new(); }
public class Sprite : Object { }

public class ChromaticAberration : Component { public float intensity; }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound " + clip.name);
}
