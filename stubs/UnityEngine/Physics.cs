// Stand-in for the engine's ray casts, against box colliders.
using N = System.Numerics;

namespace UnityEngine;

public struct Ray(Vector3 origin, Vector3 direction)
{
    public Vector3 origin = origin, direction = N.Vector3.Normalize(direction);
}

public struct RaycastHit
{
    public Collider collider;
    public Vector3 point, normal;
}

public static class Physics
{
    // The nearest box the ray enters within maxDistance; a box that holds the origin is not hit.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit();
        N.Vector3 origin = ray.origin, direction = ray.direction;
        foreach (var box in GameObject.all.Where(o => o.active).Select(o => o.GetComponent<Collider>()).Where(c => c))
        {
            // The box stays axis-aligned whatever the object's rotation, unlike Unity, where a box
            // collider turns with its transform.
            N.Vector3 low = (N.Vector3)box.transform.position - box.size * 0.5f - origin, high = low + (N.Vector3)box.size;
            float enter = 0, exit = maxDistance;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                float a = low[i] / direction[i], b = high[i] / direction[i];
                if (MathF.Min(a, b) > enter)
                {
                    enter = MathF.Min(a, b);
                    axis = i;
                }
                exit = MathF.Min(exit, MathF.Max(a, b));
            }
            if (axis >= 0 && enter <= exit)
            {
                maxDistance = enter;
                var normal = N.Vector3.Zero;
                normal[axis] = -MathF.Sign(direction[axis]);
                hitInfo = new RaycastHit { collider = box, point = origin + direction * enter, normal = normal };
            }
        }
        return hitInfo.collider;
    }
}
