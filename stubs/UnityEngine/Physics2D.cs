// Stand-in for Unity's 2D physics components (not Unity's code): bodies move by their velocity each
// frame; there is no collision detection, contacts come from the Host API.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool simulated = true;

        public Vector2 position { get { return transform.position; } }

        internal void Step(float dt)
        {
            transform.position += (Vector3)(velocity * dt);
            if (angularVelocity != 0f) transform.Rotate(0, 0, angularVelocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }
    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collision2D(GameObject other, Collider2D otherCollider) { gameObject = other; collider = otherCollider; }
        public GameObject gameObject { get; }
        public Collider2D collider { get; }
        public Transform transform { get { return gameObject.transform; } }
    }
}
