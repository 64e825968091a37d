// Stand-in for the Unity engine: plain physics in which every collider is a sphere.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class SphereCollider : Collider { }

    public class CapsuleCollider : Collider { }

    /// <summary>
    /// Nothing here moves a body (no gravity, velocity or force), while Unity's physics engine
    /// drives a Rigidbody.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct Ray
    {
        internal Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        internal float distance;
    }

    public static class Physics
    {
        internal static readonly HashSet<Tuple<Rigidbody, Collider>> touching = new HashSet<Tuple<Rigidbody, Collider>>();

        static Collider[] Colliders()
        {
            return GameObject.all.SelectMany(g => g.components).OfType<Collider>().Where(c => c.live).ToArray();
        }

        // The nearest sphere in front of the ray's origin; a sphere around the origin is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
            {
                Vector3 centre = c.transform.position;
                float along = Vector3.Dot(centre - ray.origin, ray.direction);
                float miss = (centre - ray.origin - ray.direction * along).magnitude;
                if (miss > c.radius) continue;
                float distance = along - (float)Math.Sqrt(c.radius * c.radius - miss * miss);
                if (distance < 0f || distance >= hitInfo.distance) continue;
                hitInfo.collider = c;
                hitInfo.distance = distance;
                hitInfo.point = ray.origin + ray.direction * distance;
                hitInfo.normal = (hitInfo.point - centre).normalized;
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
        }

        // Each fixed step: a body that comes to touch a collider gets one trigger or collision call.
        internal static void Contacts()
        {
            Collider[] colliders = Colliders();
            foreach (Rigidbody body in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToArray())
            {
                Collider own = body.GetComponent<Collider>();
                // A body with no collider of its own counts as a point and still gets enter calls,
                // and isKinematic is never read, while Unity needs a collider on the body and
                // skips collision calls between a kinematic body and a static collider.
                float radius = own != null && own.live ? own.radius : 0f;
                foreach (Collider c in colliders)
                {
                    var contact = Tuple.Create(body, c);
                    if (!body || c.transform.IsChildOf(body.transform)) continue;
                    if (!c.live || Vector3.Distance(body.transform.position, c.transform.position) > radius + c.radius)
                    {
                        touching.Remove(contact);
                        continue;
                    }
                    if (!touching.Add(contact)) continue;
                    if (c.isTrigger || (own != null && own.isTrigger)) body.SendMessage("OnTriggerEnter", c);
                    else body.SendMessage("OnCollisionEnter", new Collision { collider = c });
                }
            }
        }
    }
}
