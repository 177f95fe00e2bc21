// Stand-in for the ocean library's InterpolatedArray2f: a grid of SX by SY samples, one channel,
// laid out x + y * SX, read bilinearly for u and v from 0 to 1.
using UnityEngine;

namespace Common.Containers.Interpolation
{
    public class InterpolatedArray2f
    {
        public int SX { get; }
        public int SY { get; }
        public float[] Data { get; }

        public InterpolatedArray2f(int sx, int sy, float[] data)
        {
            SX = sx;
            SY = sy;
            Data = data;
        }

        public float Get(float u, float v, int channel)
        {
            float x = Mathf.Clamp01(u) * (SX - 1), y = Mathf.Clamp01(v) * (SY - 1);
            int x0 = (int)x, y0 = (int)y;
            int x1 = x0 + 1 < SX ? x0 + 1 : x0, y1 = y0 + 1 < SY ? y0 + 1 : y0;
            float fx = x - x0, fy = y - y0;
            float bottom = Data[x0 + y0 * SX] * (1 - fx) + Data[x1 + y0 * SX] * fx;
            float top = Data[x0 + y1 * SX] * (1 - fx) + Data[x1 + y1 * SX] * fx;
            return bottom * (1 - fy) + top * fy;
        }
    }
}
