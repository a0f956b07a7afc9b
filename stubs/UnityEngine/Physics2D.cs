// Stand-in for the Unity engine's 2D physics components. Nothing is simulated: bodies, joints and colliders hold
// their values as Unity holds them; forces change a body's velocity by force x fixed step / mass. Contacts are
// handed in by the host as Collision2D / Collider2D.
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePosition = 3,
        FreezeRotation = 4
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public float inertia = 1f;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force)
        {
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity += force * Time.fixedDeltaTime / mass;
            }
        }

        public void AddRelativeForce(Vector2 relativeForce)
        {
            AddForce(transform.rotation * (Vector3)relativeForce);
        }

        /// <summary>
        /// The position is ignored, so an off-centre force adds no torque here, unlike Unity, which
        /// spins the body by the force's offset from its centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position)
        {
            AddForce(force);
        }

        public void AddTorque(float torque)
        {
            if (bodyType == RigidbodyType2D.Dynamic && (constraints & RigidbodyConstraints2D.FreezeRotation) == 0)
            {
                angularVelocity += torque * Time.fixedDeltaTime / inertia;
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct JointAngleLimits2D
    {
        public float min;
        public float max;
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public float breakForce = float.PositiveInfinity;
        public float breakTorque = float.PositiveInfinity;
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor;
        public bool autoConfigureConnectedAnchor = true;
    }

    public class HingeJoint2D : AnchoredJoint2D
    {
        public JointAngleLimits2D limits;
    }

    public class FixedJoint2D : AnchoredJoint2D
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public Collision2D(GameObject other, Vector2 relativeVelocity, Vector2 point)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            contacts = new[] { new ContactPoint2D { point = point } };
        }

        public GameObject gameObject { get; private set; }
        public Vector2 relativeVelocity { get; private set; }
        public ContactPoint2D[] contacts { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }
}
