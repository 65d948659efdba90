// Engine stand-in (not the engine): the orthographic camera, box colliders with raycasts and
// triggers, and a plain rigidbody step with wheel drive. Only boxes collide; nothing rotates them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Orthographic: a screen point (sx, sy) lies at camera.x + (sx - width / 2) * 2 * size / height,
    // y likewise, and z = camera.z + sz; its ray runs along +z.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); }
        }

        float UnitsPerPixel
        {
            get { return 2 * orthographicSize / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;

        // Only boxes are hit.
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (!(this is BoxCollider box)) return false;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            Vector3 lo = box.Min, hi = box.Max;
            float[] min = { lo.x, lo.y, lo.z }, max = { hi.x, hi.y, hi.z };
            float near = 0, far = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far) return false;
            hitInfo = new RaycastHit { collider = this, point = ray.origin + ray.direction * near, distance = near };
            return true;
        }
    }

    // The box sits at the object's world position plus center.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min
        {
            get { return transform.position + center - size / 2; }
        }

        internal Vector3 Max
        {
            get { return transform.position + center + size / 2; }
        }

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }
    }

    public class Collision
    {
        public Vector3 impactForceSum;
        public Vector3 relativeVelocity;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1;
        public float drag;
        public Vector3 velocity;
        public Vector3 centerOfMass;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // The velocity changes at once in this stub; Unity gathers the forces and applies them
            // at the next physics step.
            float dt = mode == ForceMode.Force || mode == ForceMode.Acceleration ? Time.deltaTime : 1;
            float perMass = mode == ForceMode.Force || mode == ForceMode.Impulse ? 1 / mass : 1;
            velocity = velocity + force * (dt * perMass);
        }
    }

    // Plain drive: each physics step the Rigidbody on the wheels' root gains speed along x.
    public class WheelCollider : Component
    {
        public float radius = 0.5f;
        public float motorTorque;
        public float brakeTorque;
        public float rpm;
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> overlapping = new HashSet<(BoxCollider, BoxCollider)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        // The nearest active box.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (BoxCollider box in Boxes())
                if (box.Raycast(ray, out RaycastHit hit, Mathf.Infinity) && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            return found;
        }

        static BoxCollider[] Boxes()
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).ToArray();
        }

        internal static void Reset()
        {
            overlapping.Clear();
            touching.Clear();
        }

        // Moves the bodies, sends OnCollisionEnter for boxes that begin to touch a solid box, then
        // OnTriggerEnter / OnTriggerExit for pairs with a trigger that begin or stop to overlap.
        internal static void Step()
        {
            float dt = Time.deltaTime;
            BoxCollider[] boxes = Boxes();
            var nowTouching = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b && !b.isKinematic).ToArray())
            {
                Transform t = body.transform;
                WheelCollider[] wheels = Engine.objects.Where(o => o.activeInHierarchy && o.transform.root == t)
                    .Select(o => o.GetComponent<WheelCollider>()).Where(w => w).ToArray();
                if (wheels.Length > 0)
                {
                    body.velocity.x = Math.Max(0, body.velocity.x + wheels.Sum(w => (w.motorTorque - w.brakeTorque) / (body.mass * w.radius)) * dt);
                    foreach (WheelCollider w in wheels) w.rpm = body.velocity.x / (2 * Mathf.PI * w.radius) * 60;
                }
                if (body.useGravity) body.velocity.y -= 9.81f * dt;
                body.velocity = body.velocity * Math.Max(0, 1 - body.drag * dt);
                Vector3 from = t.position;
                t.position = from + body.velocity * dt;
                var box = body.gameObject.GetComponent<BoxCollider>();
                bool hit = false;
                foreach (BoxCollider other in boxes)
                {
                    if (!box || other.isTrigger || other.transform.root == t.root || !box.Overlaps(other)) continue;
                    hit = true;
                    nowTouching.Add((box, other));
                    if (touching.Contains((box, other))) continue;
                    // Both values are only the moving body's velocity here; Unity's
                    // relativeVelocity takes the other body's velocity into account as well.
                    var collision = new Collision { impactForceSum = body.velocity, relativeVelocity = body.velocity };
                    Engine.SendTo(box.gameObject, "OnCollisionEnter", collision);
                    Engine.SendTo(other.gameObject, "OnCollisionEnter", collision);
                }
                if (hit)
                {
                    // On any overlap the body goes back to where it was and stops dead, so it has
                    // no bounce, friction or sliding; Unity instead resolves the contact.
                    t.position = from;
                    body.velocity = Vector3.zero;
                }
            }
            touching = nowTouching;

            var nowOverlapping = new HashSet<(BoxCollider, BoxCollider)>();
            // Any two boxes under different roots can trigger here, even when neither has a
            // Rigidbody; Unity sends trigger messages only when at least one of the pair has a
            // Rigidbody.
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].transform.root != boxes[j].transform.root && boxes[i].Overlaps(boxes[j]))
                        nowOverlapping.Add((boxes[i], boxes[j]));
            foreach ((BoxCollider a, BoxCollider b) in nowOverlapping.Where(p => !overlapping.Contains(p)).ToArray())
            {
                Engine.SendTo(a.gameObject, "OnTriggerEnter", b);
                Engine.SendTo(b.gameObject, "OnTriggerEnter", a);
            }
            foreach ((BoxCollider a, BoxCollider b) in overlapping.Where(p => !nowOverlapping.Contains(p) && p.Item1 && p.Item2).ToArray())
            {
                Engine.SendTo(a.gameObject, "OnTriggerExit", b);
                Engine.SendTo(b.gameObject, "OnTriggerExit", a);
            }
            overlapping = nowOverlapping;
        }
    }
}
