// Stand-in for the Unity engine: box colliders, triggers, the character controller, sphere checks,
// and the animator and particle components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Collider : Component
    {
    }

    /// <summary>An axis-aligned box of this size around its object's position.</summary>
    public class BoxCollider : Collider
    {
        /// <summary>
        /// There is no centre offset, and the box ignores its object's rotation, unlike Unity's
        /// BoxCollider.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal float Distance(Vector3 point)
        {
            Vector3 center = transform.position;
            float dx = Math.Max(Math.Abs(point.x - center.x) - size.x / 2, 0);
            float dy = Math.Max(Math.Abs(point.y - center.y) - size.y / 2, 0);
            float dz = Math.Max(Math.Abs(point.z - center.z) - size.z / 2, 0);
            return MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        internal float top => transform.position.y + size.y / 2;
    }

    /// <summary>Its object's position is the controller's feet.</summary>
    public class CharacterController : Collider
    {
        /// <summary>Moves by motion, but never down into a solid box.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            Vector3 to = from + motion;
            foreach (BoxCollider box in Physics.Active<BoxCollider>().Where(b => !b.isTrigger))
            {
                Vector3 below = new Vector3(to.x, box.transform.position.y, to.z);
                // Only a fall through a solid box's top is stopped; Unity's controller also blocks
                // sideways and upward moves against colliders.
                if (from.y >= box.top && to.y < box.top && box.Distance(below) == 0)
                {
                    to.y = box.top;
                }
            }
            transform.position = to;
        }
    }

    public static class Physics
    {
        static readonly HashSet<(BoxCollider, CharacterController)> inside = new HashSet<(BoxCollider, CharacterController)>();

        /// <summary>True when the sphere touches a solid box whose object's layer is in the mask.</summary>
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Active<BoxCollider>().Any(b => !b.isTrigger && (layerMask & (1 << b.gameObject.layer)) != 0 && b.Distance(position) <= radius);

        internal static List<T> Active<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        /// <summary>OnTriggerStay while a controller is in a trigger box, OnTriggerExit once it has left.</summary>
        internal static void SendTriggers()
        {
            List<CharacterController> controllers = Active<CharacterController>();
            foreach (BoxCollider box in Active<BoxCollider>().Where(b => b.isTrigger))
            {
                foreach (CharacterController controller in controllers)
                {
                    if (box.Distance(controller.transform.position) == 0)
                    {
                        inside.Add((box, controller));
                        // Unity would also send OnTriggerEnter first and deliver these messages to
                        // the controller's scripts as well; here only the box's behaviours get
                        // OnTriggerStay and OnTriggerExit.
                        SendToBehaviours(box.gameObject, "OnTriggerStay", controller);
                    }
                    else if (inside.Remove((box, controller)))
                    {
                        SendToBehaviours(box.gameObject, "OnTriggerExit", controller);
                    }
                }
            }
        }

        static void SendToBehaviours(GameObject target, string message, Collider other)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>())
            {
                Engine.Send(behaviour, message, other);
            }
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
