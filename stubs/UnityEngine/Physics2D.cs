// Stand-in for Unity's 2D physics components (not Unity's code): bodies move by their velocity each
// frame; there is no collision detection, contacts come from the Host API.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, gravityScale = 1f, mass = 1f, drag, angularDrag;
        public bool simulated = true, isKinematic, freezeRotation;
        public RigidbodyType2D bodyType;

        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.rotation = Quaternion.Euler(0, 0, value); } }
        public void MovePosition(Vector2 p) { position = p; }
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime; }

        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Static) return;
            transform.position += (Vector3)(velocity * dt);
            if (angularVelocity != 0f && !freezeRotation) transform.Rotate(0, 0, angularVelocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one, offset; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class CapsuleCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class Collider : Behaviour { public bool isTrigger; }

    public class Collision2D
    {
        public Collision2D(GameObject other, Collider2D otherCollider) { gameObject = other; collider = otherCollider; }
        public GameObject gameObject { get; }
        public Collider2D collider { get; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody { get { return gameObject.GetComponent<Rigidbody2D>(); } }
    }
}
