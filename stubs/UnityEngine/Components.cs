// Stand-in for the engine's built-in components: Camera, colliders and Physics.Raycast, Rigidbody,
// renderers, materials and meshes, TextMesh, audio, the legacy particles, Texture2D and WWWForm.
// Nothing is drawn or heard; each keeps the values the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        float tanHalf { get { return Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2); } }

        // The camera on the active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Component c in FrameLoop.AllComponents())
                    if (c is Camera && c.gameObject.tag == "MainCamera" && c.gameObject.activeInHierarchy) return (Camera)c;
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            float x = (2 * p.x / Screen.width - 1) * tanHalf * aspect, y = (2 * p.y / Screen.height - 1) * tanHalf;
            // The ray starts at the camera, not on the near clip plane as in Unity.
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            return transform.position + transform.rotation * new Vector3((2 * v.x - 1) * tanHalf * aspect * v.z, (2 * v.y - 1) * tanHalf * v.z, v.z);
        }

        // z is the distance in front of the camera; a point behind it has z <= 0.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            // A point behind the camera gets x and y of -1, whereas Unity still projects it.
            if (l.z <= 1e-5f) return new Vector3(-1, -1, l.z);
            return new Vector3((l.x / (l.z * tanHalf * aspect) + 1) / 2 * Screen.width, (l.y / (l.z * tanHalf) + 1) / 2 * Screen.height, l.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        // Slab test in the box's own space; the distance is measured in the world.
        internal bool Hit(Ray ray, out float distance)
        {
            distance = 0;
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < -hs[i] || os[i] > hs[i]) return false;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmax < tmin || tmax < 0) return false;
            // A ray starting inside the box hits at distance zero; Unity skips colliders that
            // contain the ray's origin.
            distance = Math.Max(tmin, 0);
            return true;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (Component c in FrameLoop.AllComponents())
            {
                BoxCollider box = c as BoxCollider;
                float d;
                // Only BoxColliders are hit here; Unity tests every kind of collider.
                if (box == null || !box.enabled || !box.gameObject.activeInHierarchy || ((1 << box.gameObject.layer) & layerMask) == 0) continue;
                if (box.Hit(ray, out d) && d <= best)
                {
                    best = d;
                    found = true;
                    hit.collider = box;
                    hit.distance = d;
                    hit.point = ray.GetPoint(d);
                }
            }
            return found;
        }
        /// <summary>
        /// Every layer is tested; Unity's default mask leaves out Ignore Raycast.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, ~0); }
    }

    // Integrated each fixed step: forces into velocities, velocities into the transform. No gravity,
    // no collisions.
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f;
        Vector3 force, torque;

        public void AddForce(Vector3 f) { force += f; }
        public void AddTorque(Vector3 t) { torque += t; }

        internal void Integrate(float dt)
        {
            velocity += force / mass * dt;
            // Torque is divided by mass, not by an inertia tensor as in Unity, and centerOfMass
            // goes unused.
            angularVelocity += torque / mass * dt;
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 1e-6f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
            force = Vector3.zero;
            torque = Vector3.zero;
        }
    }

    public class Material
    {
        public string name = string.Empty;
        public Color color = Color.white;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Matrix4x4> matrices = new Dictionary<string, Matrix4x4>();
        readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            colors = new Dictionary<string, Color>(source.colors);
            matrices = new Dictionary<string, Matrix4x4>(source.matrices);
            textureScales = new Dictionary<string, Vector2>(source.textureScales);
        }
        public void SetColor(string property, Color c) { colors[property] = c; if (property == "_Color") color = c; }
        public void SetMatrix(string property, Matrix4x4 m) { matrices[property] = m; }
        public void SetTextureScale(string property, Vector2 s) { textureScales[property] = s; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        bool ownMaterial;
        // Reading material gives this renderer its own copy, as the engine does.
        public Material material
        {
            get
            {
                if (!ownMaterial || sharedMaterial == null) { sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = false; }
        }
        /// <summary>
        /// Bounds here ignore the mesh and rotation: they are centred on the position, with the
        /// lossy scale as their size.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        Vector3[] _vertices = new Vector3[0];
        /// <summary>
        /// uv, triangles and normals expose the stored arrays, so edits to them change the mesh;
        /// Unity returns copies.
        /// </summary>
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Vector3[] normals = new Vector3[0];
        public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = (Vector3[])value.Clone(); } }
        public int vertexCount { get { return _vertices.Length; } }
        public void Clear() { _vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; normals = new Vector3[0]; }
        public void MarkDynamic() { }
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        Mesh _mesh;
        public Mesh mesh { get { if (_mesh == null) _mesh = new Mesh(); return _mesh; } set { _mesh = value; } }
    }

    public class Font : Object { }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextAlignment { Left, Center, Right }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
        public Font font;
        public int fontSize;
        public TextAnchor anchor;
        public TextAlignment alignment;
    }

    // Nothing is heard.
    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool mute;
        public void Play() { }
    }

    public class ParticleEmitter : Component
    {
        public float minEmission, maxEmission, minEnergy, maxEnergy;
    }

    public class ParticleAnimator : Component
    {
        public Color[] colorAnimation = new Color[5];
    }

    public enum TextureFormat { RGB24 }

    // Holds blank pixels: there is no renderer to read from. BigGustave writes the PNG.
    public class Texture2D : Object
    {
        readonly int width, height;
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
        public void ReadPixels(Rect source, int x, int y) { }
        public void Apply() { }
        public byte[] EncodeToPNG() { return BigGustave.PngBuilder.Create(width, height, false).Save(); }
    }

    public class WWWForm
    {
        public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        /// <summary>
        /// Text fields are dropped, unlike in Unity, which sends them.
        /// </summary>
        public void AddField(string field, string value) { }
        public void AddBinaryData(string field, byte[] data, string fileName) { files[field] = data; }
    }
}
