// Stand-in for the simplex noise library the terrain generator calls (no registry serves one): a
// smooth 3-D gradient noise of its own. Each whole-number lattice point gets one of twelve gradient
// directions from a hash of its coordinates; a point's value blends the eight surrounding lattice
// points' gradients with a smooth curve, so it is continuous and the same input gives the same value.
using System;

namespace SimplexNoise
{
	public static class Noise
	{
		/// <summary>
		/// How steeply the blend, which seldom passes 0.9 either way, is bent toward -1 and 1 so that
		/// its peaks come near them.
		/// </summary>
		const double Sharpness = 2.5;

		static readonly int[,] Gradients = {
			{ 1, 1, 0 }, { -1, 1, 0 }, { 1, -1, 0 }, { -1, -1, 0 },
			{ 1, 0, 1 }, { -1, 0, 1 }, { 1, 0, -1 }, { -1, 0, -1 },
			{ 0, 1, 1 }, { 0, -1, 1 }, { 0, 1, -1 }, { 0, -1, -1 } };

		/// <summary>A value in -1 to 1.</summary>
		public static float Generate(float x, float y, float z)
		{
			// Turns the input so that planes of constant y, which the terrain samples, cut the lattice
			// at a slant instead of running along it, where the blend would lose its peaks.
			float rx = 0.7071f * x - 0.4082f * y - 0.5774f * z;
			float ry = 0.8165f * y - 0.5774f * z;
			float rz = 0.7071f * x + 0.4082f * y + 0.5774f * z;
			x = rx; y = ry; z = rz;
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y), z0 = (int)Math.Floor(z);
			float fx = x - x0, fy = y - y0, fz = z - z0;
			float u = Fade(fx), v = Fade(fy), w = Fade(fz);
			float total = 0;
			for (int corner = 0; corner < 8; corner++)
			{
				int i = corner & 1, j = (corner >> 1) & 1, k = corner >> 2;
				int g = Hash(x0 + i, y0 + j, z0 + k) % 12;
				float dot = Gradients[g, 0] * (fx - i) + Gradients[g, 1] * (fy - j) + Gradients[g, 2] * (fz - k);
				total += dot * (i == 1 ? u : 1 - u) * (j == 1 ? v : 1 - v) * (k == 1 ? w : 1 - w);
			}
			return (float)Math.Tanh(total * Sharpness);
		}

		static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }

		static int Hash(int x, int y, int z)
		{
			unchecked
			{
				uint h = (uint)x * 0x8DA6B343u ^ (uint)y * 0xD8163841u ^ (uint)z * 0xCB1AB31Fu;
				h ^= h >> 15;
				h *= 0x2C1B3C6Du;
				h ^= h >> 12;
				h *= 0x297A2D39u;
				h ^= h >> 15;
				return (int)(h & 0x7FFFFFFF);
			}
		}
	}
}
