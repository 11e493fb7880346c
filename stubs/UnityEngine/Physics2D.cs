// A plain stand-in for the Unity engine (not Unity's code): 2D colliders, raycasts and triggers.
// No dynamics: bodies and joints only hold their state, and the host moves bodies and breaks joints as physics would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Layer masks, 2D colliders taken as oriented boxes for raycasts and trigger entry, and bodies
    /// and joints that only keep their settings.
    /// </summary>
    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Beam_base" };
        public int value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        /// <summary>
        /// With no collider this throws, whereas Unity's RaycastHit2D.transform gives null for a
        /// miss.
        /// </summary>
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        // A ray that only grazes a collider's edge does not hit it.
        const float Skin = 0.001f;
        internal static List<(Collider2D trigger, Collider2D other)> contacts = new List<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        /// <summary>Every enabled box or capsule (taken as its box) that the segment meets, nearest first.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
        {
            // minDepth and maxDepth are ignored here; Unity keeps only colliders whose z lies
            // between them.
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(origin, direction.normalized, distance, out float at))
                    hits.Add(new RaycastHit2D { collider = c, distance = at });
            return hits.OrderBy(h => h.distance).ToArray();
        }

        // A trigger sends OnTriggerEnter2D to both objects when another collider comes to overlap it.
        internal static void Step()
        {
            // Only OnTriggerEnter2D is sent, with no OnTriggerStay2D or OnTriggerExit2D, and no
            // Rigidbody2D is needed, unlike Unity.
            List<Collider2D> all = Colliders();
            var now = new List<(Collider2D, Collider2D)>();
            foreach (Collider2D trigger in all.Where(c => c.isTrigger))
                foreach (Collider2D other in all)
                {
                    if (other.gameObject == trigger.gameObject || !trigger.Overlaps(other)) continue;
                    now.Add((trigger, other));
                    if (contacts.Any(p => ReferenceEquals(p.trigger, trigger) && ReferenceEquals(p.other, other))) continue;
                    Engine.SendToObject(trigger.gameObject, "OnTriggerEnter2D", other);
                    Engine.SendToObject(other.gameObject, "OnTriggerEnter2D", trigger);
                }
            contacts = now;
        }

        /// <summary>What physics does when a joint passes its breakForce: its object gets OnJointBreak2D, then the joint goes.</summary>
        public static void Break(Joint2D joint)
        {
            Engine.SendToObject(joint.gameObject, "OnJointBreak2D", joint);
            Object.DestroyImmediate(joint);
        }

        internal static void Box(Collider2D c, out Vector2 center, out Vector2[] axes, out Vector2 half)
        {
            Transform t = c.transform;
            Vector3 scale = t.lossyScale;
            center = t.position;
            axes = new Vector2[] { t.rotation * Vector3.right, t.rotation * Vector3.up };
            half = new Vector2(Math.Max(Math.Abs(c.Size.x * scale.x) / 2 - Skin, 0), Math.Max(Math.Abs(c.Size.y * scale.y) / 2 - Skin, 0));
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector2 Size => Vector2.one;

        // The segment against the oriented box: slabs along the box's own axes.
        internal bool Raycast(Vector2 origin, Vector2 direction, float distance, out float at)
        {
            Physics2D.Box(this, out Vector2 center, out Vector2[] axes, out Vector2 half);
            float enter = 0, exit = distance;
            for (int i = 0; i < 2; i++)
            {
                float o = Vector2.Dot(origin - center, axes[i]), d = Vector2.Dot(direction, axes[i]);
                float h = i == 0 ? half.x : half.y;
                if (Math.Abs(d) < 1e-9f)
                {
                    if (Math.Abs(o) > h) { at = 0; return false; }
                    continue;
                }
                float t1 = (-h - o) / d, t2 = (h - o) / d;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            at = enter;
            return enter <= exit;
        }

        // Two oriented boxes overlap unless one of their four axes separates them.
        internal bool Overlaps(Collider2D other)
        {
            Physics2D.Box(this, out Vector2 c1, out Vector2[] a1, out Vector2 h1);
            Physics2D.Box(other, out Vector2 c2, out Vector2[] a2, out Vector2 h2);
            foreach (Vector2 axis in a1.Concat(a2))
            {
                float r1 = h1.x * Math.Abs(Vector2.Dot(a1[0], axis)) + h1.y * Math.Abs(Vector2.Dot(a1[1], axis));
                float r2 = h2.x * Math.Abs(Vector2.Dot(a2[0], axis)) + h2.y * Math.Abs(Vector2.Dot(a2[1], axis));
                if (Math.Abs(Vector2.Dot(c2 - c1, axis)) > r1 + r2) return false;
            }
            return true;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Size => size;
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Size => size;
    }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public RigidbodyConstraints2D constraints;
    }

    public struct JointMotor2D
    {
        public float motorSpeed { get; set; }
        public float maxMotorTorque { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public float breakForce = float.PositiveInfinity;
        public bool enableCollision;
        /// <summary>
        /// Always zero here; Unity gives the force the joint applies.
        /// </summary>
        public Vector2 GetReactionForce(float timeStep) => Vector2.zero;
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor, connectedAnchor;
    }

    public class HingeJoint2D : AnchoredJoint2D { public bool useLimits; }
    public class DistanceJoint2D : AnchoredJoint2D { }
    public class SpringJoint2D : AnchoredJoint2D { public float dampingRatio, frequency; }
    public class WheelJoint2D : AnchoredJoint2D
    {
        public bool useMotor;
        public JointMotor2D motor;
    }
}
