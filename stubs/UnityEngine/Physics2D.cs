// Stands in for the Unity engine: plain 2D physics with bodies, boxes, triggers and layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        // How deep the two boxes overlap along each axis; both positive when they overlap.
        internal Vector2 Overlap(BoxCollider2D other) => new Vector2(
            (size.x + other.size.x) / 2 - Math.Abs(transform.position.x - other.transform.position.x),
            (size.y + other.size.y) / 2 - Math.Abs(transform.position.y - other.transform.position.y));
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct LayerMask
    {
        // The engine's layers 0 to 5, then the project's user layers.
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "Player", "Platform" };

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);

        public static int GetMask(params string[] layerNames) => layerNames.Sum(name => 1 << NameToLayer(name));
    }

    public static class Physics2D
    {
        const float gravity = 9.81f;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>
        /// A box on one of the mask's layers that the circle touches, else null.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Boxes().FirstOrDefault(box => (layerMask & (1 << box.gameObject.layer)) != 0
                && Math.Abs(point.x - box.transform.position.x) <= box.size.x / 2 + radius
                && Math.Abs(point.y - box.transform.position.y) <= box.size.y / 2 + radius);

        /// <summary>
        /// Queries and steps here see box colliders only. OverlapCircle above widens each box by
        /// the radius on both axes, so a point near a corner counts as touching where a true circle
        /// would miss. Unity instead tests the actual circle against colliders of any shape.
        /// </summary>
        static List<BoxCollider2D> Boxes() => UnityEngine.Object.FindObjectsOfType<BoxCollider2D>().ToList();

        /// <summary>
        /// Moves each body by its velocity under gravity, pushes it out of solid boxes along the
        /// shallower axis, then sends the trigger messages to the behaviours of both objects.
        /// </summary>
        internal static void Step()
        {
            List<BoxCollider2D> boxes = Boxes();
            foreach (Rigidbody2D body in UnityEngine.Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity.y -= gravity * body.gravityScale * Time.fixedDeltaTime;
                body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.fixedDeltaTime;
                BoxCollider2D own = body.GetComponent<BoxCollider2D>();
                if (own == null || own.isTrigger) continue;
                foreach (BoxCollider2D wall in boxes.Where(b => !b.isTrigger && b.gameObject != body.gameObject))
                {
                    Vector2 overlap = own.Overlap(wall);
                    if (overlap.x <= 0 || overlap.y <= 0) continue;
                    Vector3 position = body.transform.position;
                    if (overlap.x < overlap.y)
                    {
                        position.x += position.x >= wall.transform.position.x ? overlap.x : -overlap.x;
                        body.velocity.x = 0;
                    }
                    else
                    {
                        position.y += position.y >= wall.transform.position.y ? overlap.y : -overlap.y;
                        body.velocity.y = 0;
                    }
                    body.transform.position = position;
                }
            }

            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Vector2 overlap = boxes[i].Overlap(boxes[j]);
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject && overlap.x > 0 && overlap.y > 0)
                        now.Add((boxes[i], boxes[j]));
                }
            // Only trigger messages go out: solid contacts pushed apart above send no
            // OnCollisionEnter2D, OnCollisionStay2D or OnCollisionExit2D, unlike Unity, which
            // sends those for non-trigger contacts.
            foreach (var pair in now) Notify(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching.Except(now)) Notify(pair, "OnTriggerExit2D");
            touching = now;
        }

        static void Notify((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            foreach (var (receiver, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (!receiver.destroyed && receiver.gameObject.activeSelf)
                    foreach (MonoBehaviour behaviour in receiver.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, other);
        }
    }
}
