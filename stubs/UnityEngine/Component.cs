// Stands in for the Unity engine (not rebuilt here): components and the scripts' base classes.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        // As in the engine, a destroyed object's components can no longer reach its transform.
        public Transform transform => this ? gameObject.transform : throw new MissingReferenceException(GetType().Name + " of a destroyed object");

        public override string name => gameObject.name;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class Material : Object
    {
    }

    public class TextMesh : Component
    {
    }

    // The host moves time on while it plays; Play starts the clip again from its beginning.
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public float time { get; set; }

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // No solver: each force added acts for one physics step at mass 1, as the engine sums the forces
    // of every frame since its last step; the host moves the object by the velocity.
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.fixedDeltaTime;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }
}
