// Stand-in for the Unity engine: the built-in components and assets the game's scripts use. There is no renderer
// and no sound device: lights, materials, lines, textures and sounds keep what the scripts give them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                var g = GameObject.FindWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }
    }

    public class Light : Component
    {
        public bool enabled = true;
        public float spotAngle = 30;
        public float intensity = 1;
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    // Each renderer has its own material, as Renderer.material gives in Unity.
    public class Renderer : Component
    {
        Material own;
        public Material material { get { return own ?? (own = new Material()); } }
    }

    public class LineRenderer : Component
    {
        Vector3[] points = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
    }

    public class Texture2D : Object
    {
        Color[] pixels;
        int width;

        public Texture2D(int width, int height)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

        // Would upload the pixels to the graphics card, which the stand-in has not.
        public void Apply(bool updateMipmaps) { }
    }

    // Triggers sized by the object's localScale: a sphere of diameter its largest scale, or a box turned by its yaw.
    public class Collider : Component
    {
        internal bool Overlaps(Collider other)
        {
            if (this is BoxCollider && other is BoxCollider) return BoxesOverlap(other);
            if (this is BoxCollider) return other.Overlaps(this);
            Vector3 c = transform.position;
            float r = Radius();
            if (other is SphereCollider)
            {
                float range = r + other.Radius();
                Vector3 d = other.transform.position - c;
                return d.x * d.x + d.y * d.y + d.z * d.z < range * range;
            }
            // The sphere's centre in the box's own axes, clamped to the box.
            Vector3 box = other.transform.position, half = other.transform.localScale * 0.5f;
            var local = other.Local(c.x - box.x, c.z - box.z);
            float x = Gap(local.right, half.x), y = Gap(c.y - box.y, half.y), z = Gap(local.ahead, half.z);
            return x * x + y * y + z * z < r * r;
        }

        float Radius()
        {
            Vector3 s = transform.localScale;
            return 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
        }

        static float Gap(float offset, float half) { return Math.Max(Math.Abs(offset) - half, 0); }

        // Separating axes in the ground plane: each box's own x and z; heights must overlap too.
        bool BoxesOverlap(Collider other)
        {
            Vector3 d = other.transform.position - transform.position;
            if (Math.Abs(d.y) > (transform.localScale.y + other.transform.localScale.y) / 2) return false;
            foreach (var owner in new[] { this, other })
            {
                float yaw = owner.transform.rotation.eulerAngles.y * Mathf.Deg2Rad;
                foreach (var axis in new[] { (Mathf.Cos(yaw), -Mathf.Sin(yaw)), (Mathf.Sin(yaw), Mathf.Cos(yaw)) })
                {
                    if (Math.Abs(d.x * axis.Item1 + d.z * axis.Item2) > Reach(axis) + other.Reach(axis)) return false;
                }
            }
            return true;
        }

        // Half the box's extent along a ground axis.
        float Reach((float x, float z) axis)
        {
            var local = Local(axis.x, axis.z);
            return (transform.localScale.x * Math.Abs(local.right) + transform.localScale.z * Math.Abs(local.ahead)) / 2;
        }

        // A ground-plane offset in the object's own axes, turned by its yaw.
        (float right, float ahead) Local(float x, float z)
        {
            float yaw = transform.rotation.eulerAngles.y * Mathf.Deg2Rad;
            return (x * Mathf.Cos(yaw) - z * Mathf.Sin(yaw), x * Mathf.Sin(yaw) + z * Mathf.Cos(yaw));
        }
    }

    public class SphereCollider : Collider
    {
    }

    public class BoxCollider : Collider
    {
    }
}
