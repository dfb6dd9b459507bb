/*
 * Fills a height-by-width array with absolute 2D Perlin noise clamped to 0..1, sampled at pixel
 * coordinates shifted by a random offset that Reset redraws.
 */
namespace Process.Imaging.Textures
{
	/// <summary>
	/// Labyrinth texture generator.
	/// </summary>
	public class LabyrinthTexture : ITextureGenerator
	{
		Process.Math.PerlinNoise noise;
		System.Random rand;

		private int r;

		public LabyrinthTexture()
		{
			noise = new Process.Math.PerlinNoise(0.0625, 1, 0.65, 1);
			rand = new System.Random();
			Reset();
		}

		public float[,] Generate(int width, int height)
		{
			float[,] texture = new float[height, width];
			for (int v = 0; v < height; v++)
				for (int u = 0; u < width; u++)
					texture[v, u] = System.Math.Max(0.0f, System.Math.Min(1.0f, (float)System.Math.Abs(noise.Function2D(u + r,v + r))));
			return texture;
		}

		public void Reset()
		{
			// Offset in 0..4999, added to both axes.
			r = rand.Next(5000);
		}
	}
}
