// Stand-in for Unity's engine (UnityEngine.Quaternion): rotations as unit quaternions, made from
// Euler angles, an angle and axis, a look direction or two directions, blended by Slerp, read back
// as Euler angles, and applied to one another or to a vector.
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Degrees; Unity's order: Z, then X, then Y. A new Quaternion() (all zeros) reads as (0,0,0).
        public Vector3 eulerAngles
        {
            get { return ToEulerRad(this) * Mathf.Rad2Deg; }
            set { this = Euler(value); }
        }

        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
        public static Quaternion Euler(Vector3 euler)
        {
            Vector3 h = euler * (Mathf.Deg2Rad * 0.5f);
            float cX = (float)Math.Cos(h.x), sX = (float)Math.Sin(h.x);
            float cY = (float)Math.Cos(h.y), sY = (float)Math.Sin(h.y);
            float cZ = (float)Math.Cos(h.z), sZ = (float)Math.Sin(h.z);
            // qY * qX * qZ
            return new Quaternion(
                cY * sX * cZ + sY * cX * sZ,
                sY * cX * cZ - cY * sX * sZ,
                cY * cX * sZ - sY * sX * cZ,
                cY * cX * cZ + sY * sX * sZ);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float mag = axis.magnitude;
            if (mag <= 1E-06f) return identity;
            float half = angle * Mathf.Deg2Rad * 0.5f;
            Vector3 v = axis / mag * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion rotation) { return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w); }

        public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            if (forward == Vector3.zero)
            {
                Debug.Log("LookRotation was given no direction to look in.");
                return identity;
            }
            Vector3 zAxis = forward.normalized;
            Vector3 xAxis = Vector3.Cross(upwards, zAxis);
            // Forward along up: the z axis is simply turned onto forward.
            if (xAxis == Vector3.zero) return FromToRotation(Vector3.forward, zAxis);
            xAxis = xAxis.normalized;
            return FromAxes(xAxis, Vector3.Cross(zAxis, xAxis), zAxis);
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 from = fromDirection.normalized, to = toDirection.normalized;
            if (from == Vector3.zero || to == Vector3.zero) return identity;
            Vector3 axis = Vector3.Cross(from, to);
            if (axis.magnitude > 1E-06f) return AngleAxis(Vector3.Angle(from, to), axis);
            if (Vector3.Dot(from, to) > 0f) return identity;
            // Opposite directions: half a turn about any axis square to them.
            return AngleAxis(180f, Vector3.Cross(Mathf.Abs(from.x) < 0.9f ? Vector3.right : Vector3.up, from));
        }

        public static Quaternion Slerp(Quaternion from, Quaternion to, float t)
        {
            t = Mathf.Clamp01(t);
            float cos = Dot(from, to);
            if (cos < 0f) { cos = -cos; to = new Quaternion(-to.x, -to.y, -to.z, -to.w); }
            if (cos > 0.9995f) return LerpRaw(from, to, t);
            float angle = (float)Math.Acos(cos), sin = (float)Math.Sin(angle);
            float a = (float)Math.Sin((1f - t) * angle) / sin, b = (float)Math.Sin(t * angle) / sin;
            return new Quaternion(a * from.x + b * to.x, a * from.y + b * to.y, a * from.z + b * to.z, a * from.w + b * to.w);
        }

        // Component-wise blend on the nearer side, normalized.
        static Quaternion LerpRaw(Quaternion from, Quaternion to, float t)
        {
            float sign = Dot(from, to) < 0f ? -1f : 1f;
            return Normalize(new Quaternion(from.x + t * (sign * to.x - from.x), from.y + t * (sign * to.y - from.y),
                from.z + t * (sign * to.z - from.z), from.w + t * (sign * to.w - from.w)));
        }

        static Quaternion Normalize(Quaternion q)
        {
            float mag = Mathf.Sqrt(Dot(q, q));
            if (mag < Mathf.Epsilon) return identity;
            return new Quaternion(q.x / mag, q.y / mag, q.z / mag, q.w / mag);
        }

        // The rotation whose matrix has the columns x, y, z, worked out from its largest component.
        static Quaternion FromAxes(Vector3 x, Vector3 y, Vector3 z)
        {
            float w4 = 1f + x.x + y.y + z.z, x4 = 1f + x.x - y.y - z.z, y4 = 1f - x.x + y.y - z.z, z4 = 1f - x.x - y.y + z.z;
            float s;
            if (w4 >= x4 && w4 >= y4 && w4 >= z4)
            {
                s = Mathf.Sqrt(w4) * 2f;
                return Normalize(new Quaternion((y.z - z.y) / s, (z.x - x.z) / s, (x.y - y.x) / s, s / 4f));
            }
            if (x4 >= y4 && x4 >= z4)
            {
                s = Mathf.Sqrt(x4) * 2f;
                return Normalize(new Quaternion(s / 4f, (y.x + x.y) / s, (z.x + x.z) / s, (y.z - z.y) / s));
            }
            if (y4 >= z4)
            {
                s = Mathf.Sqrt(y4) * 2f;
                return Normalize(new Quaternion((y.x + x.y) / s, s / 4f, (z.y + y.z) / s, (z.x - x.z) / s));
            }
            s = Mathf.Sqrt(z4) * 2f;
            return Normalize(new Quaternion((z.x + x.z) / s, (z.y + y.z) / s, s / 4f, (x.y - y.x) / s));
        }

        // Angles about X, Y and Z (applied Z, then X, then Y) read off the rotation matrix, in
        // radians from 0 to 2 pi.
        static Vector3 ToEulerRad(Quaternion q)
        {
            float m02 = 2f * (q.x * q.z + q.w * q.y), m20 = 2f * (q.x * q.z - q.w * q.y);
            float m10 = 2f * (q.x * q.y + q.w * q.z), m11 = 1f - 2f * (q.x * q.x + q.z * q.z);
            float m12 = 2f * (q.y * q.z - q.w * q.x), m22 = 1f - 2f * (q.x * q.x + q.y * q.y);
            float m00 = 1f - 2f * (q.y * q.y + q.z * q.z);
            Vector3 v = new Vector3((float)Math.Asin(Mathf.Clamp(-m12, -1f, 1f)), 0f, 0f);
            // Looking straight up or down only Y and Z together are known: Z is taken as 0.
            if (Mathf.Abs(m12) < 0.999999f) { v.y = (float)Math.Atan2(m02, m22); v.z = (float)Math.Atan2(m10, m11); }
            else v.y = (float)Math.Atan2(-m20, m00);
            for (int i = 0; i < 3; i++)
                if (v[i] < -1E-06f) v[i] += Mathf.PI * 2f;
            return v;
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        // v' = v + 2w (q x v) + 2 q x (q x v), with q the quaternion's vector part.
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Vector3 q = new Vector3(rotation.x, rotation.y, rotation.z);
            Vector3 t = Vector3.Cross(q, point) * 2f;
            return point + t * rotation.w + Vector3.Cross(q, t);
        }
    }
}
