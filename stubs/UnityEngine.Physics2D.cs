// Plain stand-in for Unity's 2D physics (part of the UnityEngine stand-in): box colliders, bodies that
// fall under gravity and come to rest on what lies below them, raycasts, layers and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal Vector2 Min => new Vector2(transform.position.x + offset.x - size.x / 2, transform.position.y + offset.y - size.y / 2);
        internal Vector2 Max => new Vector2(transform.position.x + offset.x + size.x / 2, transform.position.y + offset.y + size.y / 2);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public struct Ray2D
    {
        public Vector2 origin { get; }
        public Vector2 direction { get; }

        public Ray2D(Vector2 origin, Vector2 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        private static readonly string[] layers = { "Default", "Barrier" };
        private int mask;

        public static implicit operator int(LayerMask layerMask) => layerMask.mask;
        public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };

        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
        public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(layer => layer >= 0).Sum(layer => 1 << layer);
    }

    public static class Physics2D
    {
        private const float Gravity = -9.81f;
        private const float StepUp = 0.25f;
        private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>
        /// The nearest active collider that the segment meets; one that holds the origin counts.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = ~0)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            float[] o = { origin.x, origin.y };
            float[] d = { direction.x / length, direction.y / length };
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D box in Colliders(Engine.Active()).Where(box => ((1 << box.gameObject.layer) & layerMask) != 0))
            {
                float[] min = { box.Min.x, box.Min.y };
                float[] max = { box.Max.x, box.Max.y };
                float enter = 0, exit = distance;
                for (int axis = 0; axis < 2 && enter <= exit; axis++)
                {
                    if (d[axis] == 0)
                    {
                        exit = o[axis] < min[axis] || o[axis] > max[axis] ? -1 : exit;
                        continue;
                    }
                    float a = (min[axis] - o[axis]) / d[axis], b = (max[axis] - o[axis]) / d[axis];
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        /// <summary>
        /// Moves each body by its velocity under gravity, rests it on top of a solid collider that it
        /// reaches from above, then sends OnTriggerEnter2D for each trigger that a body starts to overlap.
        /// </summary>
        internal static void Simulate(List<GameObject> active, float deltaTime)
        {
            List<BoxCollider2D> colliders = Colliders(active).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (Rigidbody2D body in active.SelectMany(go => go.GetComponents<Rigidbody2D>()))
            {
                BoxCollider2D feet = body.GetComponent<BoxCollider2D>();
                Vector2 velocity = new Vector2(body.velocity.x, body.velocity.y + Gravity * deltaTime);
                Vector3 position = body.transform.position + new Vector3(velocity.x, velocity.y, 0) * deltaTime;
                if (feet != null && velocity.y <= 0)
                {
                    float bottom = feet.Min.y, fallen = bottom + velocity.y * deltaTime;
                    float left = feet.Min.x + velocity.x * deltaTime, right = feet.Max.x + velocity.x * deltaTime;
                    BoxCollider2D ground = colliders
                        .Where(box => !box.isTrigger && box.gameObject != body.gameObject && box.Min.x < right && box.Max.x > left && box.Max.y >= fallen && box.Max.y <= bottom + StepUp)
                        .OrderByDescending(box => box.Max.y).FirstOrDefault();
                    if (ground != null)
                    {
                        position.y += ground.Max.y - fallen;
                        velocity.y = 0;
                    }
                }
                body.velocity = velocity;
                body.transform.position = position;
                foreach (BoxCollider2D trigger in colliders.Where(box => box.isTrigger && feet != null && Overlap(box, feet)))
                {
                    now.Add((trigger, feet));
                    if (!touching.Contains((trigger, feet)))
                    {
                        Message(trigger, feet);
                        Message(feet, trigger);
                    }
                }
            }
            touching = now;
        }

        private static IEnumerable<BoxCollider2D> Colliders(List<GameObject> active) => active.SelectMany(go => go.GetComponents<BoxCollider2D>()).Where(box => box.enabled);

        private static bool Overlap(BoxCollider2D a, BoxCollider2D b) => a.Min.x < b.Max.x && a.Max.x > b.Min.x && a.Min.y < b.Max.y && a.Max.y > b.Min.y;

        private static void Message(Collider2D to, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in to.gameObject.GetComponents<MonoBehaviour>())
            {
                Engine.Send(behaviour, "OnTriggerEnter2D", other);
            }
        }
    }
}
