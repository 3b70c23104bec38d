// Stand-in for Unity's engine (UnityEngine.Quaternion): the members the game's scripts and the stand-in call, with Unity's formulas.
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public const float kEpsilon = 1E-06f;
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public void Set(float new_x, float new_y, float new_z, float new_w) { x = new_x; y = new_y; z = new_z; w = new_w; }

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

        public static float Angle(Quaternion a, Quaternion b)
        {
            return Mathf.Acos(Mathf.Min(Mathf.Abs(Dot(a, b)), 1f)) * 2f * Mathf.Rad2Deg;
        }

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            float mag = forward.magnitude;
            if (mag < Vector3.kEpsilon)
            {
                Debug.Log("Look rotation viewing vector is zero");
                return identity;
            }
            Vector3 zAxis = forward / mag;
            Vector3 xAxis = Vector3.Cross(upwards, zAxis);
            float xMag = xAxis.magnitude;
            if (xMag >= Vector3.kEpsilon)
            {
                xAxis /= xMag;
                Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
                if (Mathf.Abs(yAxis.sqrMagnitude - 1f) <= 1E-05f)
                    return FromBasis(xAxis, yAxis, zAxis);
            }
            // Forward along up: Unity turns the z axis onto forward.
            return FromToRotation(Vector3.forward, zAxis);
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 from = fromDirection.normalized, to = toDirection.normalized;
            if (from == Vector3.zero || to == Vector3.zero) return identity;
            float d = Vector3.Dot(from, to);
            Quaternion q;
            if (d < -1f + 1E-06f)
            {
                // Opposite: half a turn about the axis Unity picks (from the coordinate axis least along from).
                Vector3 a = new Vector3(Mathf.Abs(from.x), Mathf.Abs(from.y), Mathf.Abs(from.z));
                Vector3 pick = a.x < a.y ? (a.x < a.z ? Vector3.right : Vector3.forward) : (a.y < a.z ? Vector3.up : Vector3.forward);
                Vector3 axis = Vector3.Cross(pick, from).normalized;
                q = new Quaternion(axis.x, axis.y, axis.z, 0f);
            }
            else
            {
                Vector3 c = Vector3.Cross(from, to);
                q = Normalize(new Quaternion(c.x, c.y, c.z, 1f + d));
            }
            // Through the matrix, so the sign is the one Unity's matrix-to-quaternion gives.
            Vector3 cx = q * Vector3.right, cy = q * Vector3.up, cz = q * Vector3.forward;
            return FromBasis(cx, cy, cz);
        }

        public static Quaternion Slerp(Quaternion from, Quaternion to, float t)
        {
            t = Mathf.Clamp01(t);
            float dot = Dot(from, to);
            Quaternion tmp = to;
            if (dot < 0f) { dot = -dot; tmp = new Quaternion(-to.x, -to.y, -to.z, -to.w); }
            if (dot < 0.95f)
            {
                float angle = (float)Math.Acos(dot);
                float sinadiv = 1f / (float)Math.Sin(angle);
                float sinat = (float)Math.Sin(angle * t);
                float sinaomt = (float)Math.Sin(angle * (1f - t));
                return new Quaternion((from.x * sinaomt + tmp.x * sinat) * sinadiv, (from.y * sinaomt + tmp.y * sinat) * sinadiv,
                    (from.z * sinaomt + tmp.z * sinat) * sinadiv, (from.w * sinaomt + tmp.w * sinat) * sinadiv);
            }
            return LerpRaw(from, tmp, t);
        }

        public static Quaternion Lerp(Quaternion from, Quaternion to, float t) { return LerpRaw(from, to, Mathf.Clamp01(t)); }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = Angle(from, to);
            if (angle == 0f) return to;
            return Slerp(from, to, Mathf.Min(1f, maxDegreesDelta / angle));
        }

        static Quaternion LerpRaw(Quaternion q1, Quaternion q2, float t)
        {
            Quaternion r;
            if (Dot(q1, q2) < 0f)
                r = new Quaternion(q1.x + t * (-q2.x - q1.x), q1.y + t * (-q2.y - q1.y), q1.z + t * (-q2.z - q1.z), q1.w + t * (-q2.w - q1.w));
            else
                r = new Quaternion(q1.x + t * (q2.x - q1.x), q1.y + t * (q2.y - q1.y), q1.z + t * (q2.z - q1.z), q1.w + t * (q2.w - q1.w));
            return Normalize(r);
        }

        static Quaternion Normalize(Quaternion q)
        {
            float mag = Mathf.Sqrt(Dot(q, q));
            if (mag < Mathf.Epsilon) return identity;
            return new Quaternion(q.x / mag, q.y / mag, q.z / mag, q.w / mag);
        }

        // Unity's MatrixToQuaternion for the rotation whose columns are the axes x, y, z.
        static Quaternion FromBasis(Vector3 xa, Vector3 ya, Vector3 za)
        {
            float[,] m = { { xa.x, ya.x, za.x }, { xa.y, ya.y, za.y }, { xa.z, ya.z, za.z } };
            float trace = m[0, 0] + m[1, 1] + m[2, 2];
            float[] q = new float[3];
            float qw;
            if (trace > 0f)
            {
                float root = Mathf.Sqrt(trace + 1f);
                qw = 0.5f * root;
                root = 0.5f / root;
                q[0] = (m[2, 1] - m[1, 2]) * root;
                q[1] = (m[0, 2] - m[2, 0]) * root;
                q[2] = (m[1, 0] - m[0, 1]) * root;
            }
            else
            {
                int[] next = { 1, 2, 0 };
                int i = 0;
                if (m[1, 1] > m[0, 0]) i = 1;
                if (m[2, 2] > m[i, i]) i = 2;
                int j = next[i], k = next[j];
                float root = Mathf.Sqrt(m[i, i] - m[j, j] - m[k, k] + 1f);
                q[i] = 0.5f * root;
                root = 0.5f / root;
                qw = (m[k, j] - m[j, k]) * root;
                q[j] = (m[j, i] + m[i, j]) * root;
                q[k] = (m[k, i] + m[i, k]) * root;
            }
            return Normalize(new Quaternion(q[0], q[1], q[2], qw));
        }

        // Unity's QuaternionToEuler (rotation matrix, then angles in Z-X-Y order), in radians.
        static Vector3 ToEulerRad(Quaternion q)
        {
            float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
            float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
            float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
            float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
            float m00 = 1f - (yy + zz), m01 = xy - wz, m02 = xz + wy;
            float m10 = xy + wz, m11 = 1f - (xx + zz), m12 = yz - wx;
            float m22 = 1f - (xx + yy);
            Vector3 v;
            if (m12 < 0.999f)
            {
                if (m12 > -0.999f)
                    v = new Vector3((float)Math.Asin(-m12), (float)Math.Atan2(m02, m22), (float)Math.Atan2(m10, m11));
                else
                    v = new Vector3(Mathf.PI * 0.5f, (float)Math.Atan2(m01, m00), 0f);
            }
            else
                v = new Vector3(-Mathf.PI * 0.5f, (float)Math.Atan2(-m01, m00), 0f);
            const float negativeFlip = -0.0001f;
            const float positiveFlip = Mathf.PI * 2f - 0.0001f;
            for (int i = 0; i < 3; i++)
            {
                if (v[i] < negativeFlip) v[i] += Mathf.PI * 2f;
                else if (v[i] > positiveFlip) v[i] -= Mathf.PI * 2f;
            }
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

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float num = rotation.x * 2f, num2 = rotation.y * 2f, num3 = rotation.z * 2f;
            float num4 = rotation.x * num, num5 = rotation.y * num2, num6 = rotation.z * num3;
            float num7 = rotation.x * num2, num8 = rotation.x * num3, num9 = rotation.y * num3;
            float num10 = rotation.w * num, num11 = rotation.w * num2, num12 = rotation.w * num3;
            return new Vector3(
                (1f - (num5 + num6)) * point.x + (num7 - num12) * point.y + (num8 + num11) * point.z,
                (num7 + num12) * point.x + (1f - (num4 + num6)) * point.y + (num9 - num10) * point.z,
                (num8 - num11) * point.x + (num9 + num10) * point.y + (1f - (num4 + num5)) * point.z);
        }

        public static bool operator ==(Quaternion lhs, Quaternion rhs) { return Dot(lhs, rhs) > 0.999999f; }
        public static bool operator !=(Quaternion lhs, Quaternion rhs) { return Dot(lhs, rhs) <= 0.999999f; }

        public override bool Equals(object other)
        {
            if (!(other is Quaternion)) return false;
            Quaternion q = (Quaternion)other;
            return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
        }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2 ^ w.GetHashCode() >> 1; }
        public override string ToString()
        {
            return string.Format("({0}, {1}, {2}, {3})", Mathf.Format(x, "F1"), Mathf.Format(y, "F1"), Mathf.Format(z, "F1"), Mathf.Format(w, "F1"));
        }
    }
}
