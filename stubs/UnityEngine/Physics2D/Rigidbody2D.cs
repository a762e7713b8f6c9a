// Stand-in for Unity's Rigidbody2D (UnityEngine.Physics2DModule): moves its transform at each fixed
// step. Dynamic bodies take gravity (Physics2D.gravity * gravityScale), forces and drag; dynamic and
// kinematic bodies move by velocity * fixedDeltaTime and turn by angularVelocity (degrees a second
// around z); MovePosition is applied at the next fixed step. There is no collision response.
// Prefab data: {"type": "UnityEngine.Rigidbody2D", "bodyType": "Kinematic", "gravityScale": 0}
// (also "m_Mass", "m_LinearDrag", "angularDrag"; gravityScale is 1 by default, as in Unity).
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public sealed class Rigidbody2D : Component
    {
        [SerializeField] RigidbodyType2D m_BodyType = RigidbodyType2D.Dynamic;
        [SerializeField] float m_GravityScale = 1f;
        [SerializeField] float m_Mass = 1f;
        [SerializeField] float m_LinearDrag;
        [SerializeField] float m_AngularDrag = 0.05f;
        [NonSerialized] Vector2 m_Velocity;
        [NonSerialized] float m_AngularVelocity;
        [NonSerialized] Vector2 m_Force;
        [NonSerialized] float m_Torque;
        [NonSerialized] Vector2? m_PendingPosition;

        public RigidbodyType2D bodyType
        {
            get => m_BodyType;
            set
            {
                m_BodyType = value;
                if (value == RigidbodyType2D.Static)
                {
                    m_Velocity = Vector2.zero;
                    m_AngularVelocity = 0;
                }
            }
        }

        public bool isKinematic
        {
            get => m_BodyType == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }

        public float gravityScale
        {
            get => m_GravityScale;
            set => m_GravityScale = value;
        }

        public float angularDrag
        {
            get => m_AngularDrag;
            set => m_AngularDrag = Mathf.Max(0, value);
        }

        public Vector2 velocity
        {
            get => m_Velocity;
            set
            {
                if (m_BodyType != RigidbodyType2D.Static) m_Velocity = value;
            }
        }

        public float angularVelocity
        {
            get => m_AngularVelocity;
            set
            {
                if (m_BodyType != RigidbodyType2D.Static) m_AngularVelocity = value;
            }
        }

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void MovePosition(Vector2 position) => m_PendingPosition = position;

        /// <summary>ForceMode2D.Force: applied over the next fixed step.</summary>
        public void AddForce(Vector2 force) => m_Force += force;

        public void AddTorque(float torque) => m_Torque += torque;

        /// <summary>An inactive object's body leaves the simulation: a move still pending is dropped.</summary>
        internal override void OnEngineActiveChanged(bool active)
        {
            if (!active) m_PendingPosition = null;
            PhysicsWorld.SetRegistered(this, active);
        }

        void Turn(float degrees)
        {
            if (degrees != 0) transform.rotation = Quaternion.AngleAxis(degrees, Vector3.forward) * transform.rotation;
        }

        /// <summary>One fixed step of motion (called by the physics world).</summary>
        internal void Step(float dt)
        {
            Vector2? target = m_PendingPosition;
            m_PendingPosition = null;
            if (m_BodyType == RigidbodyType2D.Static)
            {
                m_Force = Vector2.zero;
                m_Torque = 0;
                return;
            }
            if (m_BodyType == RigidbodyType2D.Dynamic)
            {
                float mass = m_Mass > 0 ? m_Mass : 1f;
                m_Velocity += (Physics2D.gravity * m_GravityScale + m_Force / mass) * dt;
                m_Velocity *= 1f / (1f + dt * m_LinearDrag);
                // The inertia is taken as the mass (no shape-based inertia here).
                m_AngularVelocity += m_Torque / mass * dt * Mathf.Rad2Deg;
                m_AngularVelocity *= 1f / (1f + dt * m_AngularDrag);
            }
            m_Force = Vector2.zero;
            m_Torque = 0;
            if (target != null) position = target.Value;
            else if (m_Velocity.x != 0 || m_Velocity.y != 0) position += m_Velocity * dt;
            Turn(m_AngularVelocity * dt);
        }
    }
}
