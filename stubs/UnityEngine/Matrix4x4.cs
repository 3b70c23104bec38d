// Stand-in for Unity's engine (UnityEngine.Matrix4x4): the transform matrix that
// Transform.localToWorldMatrix gives, held as its three axis columns and its position.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        Vector3 xAxis, yAxis, zAxis, position;

        // Translation, then rotation, then scale: T * R * S.
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            return new Matrix4x4 { xAxis = q * Vector3.right * s.x, yAxis = q * Vector3.up * s.y, zAxis = q * Vector3.forward * s.z, position = pos };
        }

        public Vector3 MultiplyPoint3x4(Vector3 v) { return xAxis * v.x + yAxis * v.y + zAxis * v.z + position; }
    }
}
