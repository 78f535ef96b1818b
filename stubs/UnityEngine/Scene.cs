// Stand-in for the Unity engine (not the real one): the plain data of a level's objects (renderers,
// materials, blank textures, lights, audio, cameras, colliders) and the ray cast against box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material() };
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
    }
    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        // The level's first enabled camera.
        public static Camera main
        {
            get
            {
                return Engine.objects.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    // A box centred on its object's position, of its own size, not turned with the object.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest box that the ray enters within the distance; boxes that hold the origin are skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider box in Engine.objects.SelectMany(g => g.GetComponents().OfType<Collider>()))
            {
                float enter = 0, exit = float.MaxValue;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float min = box.transform.position[i] - box.size[i] / 2, max = box.transform.position[i] + box.size[i] / 2;
                    inside &= origin[i] >= min && origin[i] <= max;
                    if (Math.Abs(d[i]) < 1e-6f)
                    {
                        if (origin[i] < min || origin[i] > max) exit = -1;
                        continue;
                    }
                    float t1 = (min - origin[i]) / d[i], t2 = (max - origin[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (inside || enter > exit || enter > distance || enter >= best) continue;
                best = enter;
                hit = new RaycastHit { collider = box };
            }
            return hit.collider != null;
        }
    }
}
