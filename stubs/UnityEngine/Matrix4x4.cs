// Stand-in for the Unity engine's Matrix4x4: row-major 4x4 transforms (TRS, products, inverse).
namespace UnityEngine
{
    public struct Matrix4x4
    {
        public float m00, m01, m02, m03;
        public float m10, m11, m12, m13;
        public float m20, m21, m22, m23;
        public float m30, m31, m32, m33;

        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            Vector3 right = rotation * new Vector3(scale.x, 0f, 0f);
            Vector3 up = rotation * new Vector3(0f, scale.y, 0f);
            Vector3 forward = rotation * new Vector3(0f, 0f, scale.z);
            return FromArray(new float[]
            {
                right.x, up.x, forward.x, position.x,
                right.y, up.y, forward.y, position.y,
                right.z, up.z, forward.z, position.z,
                0f, 0f, 0f, 1f
            });
        }

        /// <summary>
        /// A singular matrix gives the zero matrix, as in Unity.
        /// </summary>
        public Matrix4x4 inverse
        {
            get
            {
                float[] source = ToArray(this);
                double[,] work = new double[4, 8];
                for (int row = 0; row < 4; row++)
                {
                    for (int column = 0; column < 4; column++)
                    {
                        work[row, column] = source[row * 4 + column];
                    }
                    work[row, row + 4] = 1.0;
                }
                for (int column = 0; column < 4; column++)
                {
                    int pivot = column;
                    for (int row = column + 1; row < 4; row++)
                    {
                        if (System.Math.Abs(work[row, column]) > System.Math.Abs(work[pivot, column]))
                        {
                            pivot = row;
                        }
                    }
                    if (System.Math.Abs(work[pivot, column]) < 1e-12)
                    {
                        return new Matrix4x4();
                    }
                    for (int k = 0; k < 8; k++)
                    {
                        double swap = work[column, k];
                        work[column, k] = work[pivot, k];
                        work[pivot, k] = swap;
                    }
                    double divisor = work[column, column];
                    for (int k = 0; k < 8; k++)
                    {
                        work[column, k] /= divisor;
                    }
                    for (int row = 0; row < 4; row++)
                    {
                        double factor = work[row, column];
                        if (row == column || factor == 0.0)
                        {
                            continue;
                        }
                        for (int k = 0; k < 8; k++)
                        {
                            work[row, k] -= factor * work[column, k];
                        }
                    }
                }
                float[] result = new float[16];
                for (int row = 0; row < 4; row++)
                {
                    for (int column = 0; column < 4; column++)
                    {
                        result[row * 4 + column] = (float)work[row, column + 4];
                    }
                }
                return FromArray(result);
            }
        }

        public Vector3 MultiplyPoint(Vector3 point)
        {
            Vector4 result = this * new Vector4(point.x, point.y, point.z, 1f);
            return new Vector3(result.x / result.w, result.y / result.w, result.z / result.w);
        }

        public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            float[] a = ToArray(lhs);
            float[] b = ToArray(rhs);
            float[] result = new float[16];
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++)
                    {
                        sum += a[row * 4 + k] * b[k * 4 + column];
                    }
                    result[row * 4 + column] = sum;
                }
            }
            return FromArray(result);
        }

        public static Vector4 operator *(Matrix4x4 lhs, Vector4 vector)
        {
            return new Vector4(
                lhs.m00 * vector.x + lhs.m01 * vector.y + lhs.m02 * vector.z + lhs.m03 * vector.w,
                lhs.m10 * vector.x + lhs.m11 * vector.y + lhs.m12 * vector.z + lhs.m13 * vector.w,
                lhs.m20 * vector.x + lhs.m21 * vector.y + lhs.m22 * vector.z + lhs.m23 * vector.w,
                lhs.m30 * vector.x + lhs.m31 * vector.y + lhs.m32 * vector.z + lhs.m33 * vector.w);
        }

        private static float[] ToArray(Matrix4x4 m)
        {
            return new float[] { m.m00, m.m01, m.m02, m.m03, m.m10, m.m11, m.m12, m.m13, m.m20, m.m21, m.m22, m.m23, m.m30, m.m31, m.m32, m.m33 };
        }

        private static Matrix4x4 FromArray(float[] a)
        {
            Matrix4x4 m = new Matrix4x4();
            m.m00 = a[0]; m.m01 = a[1]; m.m02 = a[2]; m.m03 = a[3];
            m.m10 = a[4]; m.m11 = a[5]; m.m12 = a[6]; m.m13 = a[7];
            m.m20 = a[8]; m.m21 = a[9]; m.m22 = a[10]; m.m23 = a[11];
            m.m30 = a[12]; m.m31 = a[13]; m.m32 = a[14]; m.m33 = a[15];
            return m;
        }
    }
}
