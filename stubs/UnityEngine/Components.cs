// Stand-in for the Unity engine (UnityEngine): the built-in components and assets; art and sound are names only.
using System.Linq;

namespace UnityEngine
{
    public class Texture2D : Object { }

    public class AudioClip : Object { }

    [System.Serializable]
    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
        public Texture2D mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { World.Print("sound " + clip.name); }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 at = transform.position;
            // This maps one screen pixel to one world unit around the camera and always aims along
            // +z, ignoring rect. Unity instead uses the camera's projection and rotation.
            return new Ray(new Vector3(at.x + position.x - Screen.width / 2f, at.y + position.y - Screen.height / 2f, at.z), new Vector3(0, 0, 1));
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public Collider collider;
    }
}
