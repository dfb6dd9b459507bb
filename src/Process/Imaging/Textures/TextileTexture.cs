/*
 * Builds a width × height grid of values from 0 to 1 by adding a sine along x and a sine along y,
 * each phase-shifted by the PerlinNoise instance sampled at an offset r that Reset picks at
 * random.
 */
using System;

namespace Process.Imaging.Textures
{
    /// <summary>
    /// 布テクスチャ生成器
    /// </summary>
    public class TextileTexture : ITextureGenerator
    {
        private Process.Math.PerlinNoise noise;
        private Random rand;
        private int r;

        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        public TextileTexture()
        {
            noise = new Process.Math.PerlinNoise(0.125d, 1.0d, 0.65d, 3);
            rand = new Random();
            // Reset draws r from 0 to 4999, shifting where the noise is sampled.
            Reset();
        }

        /// <summary>
        /// 指定サイズの布テクスチャを生成します
        /// </summary>
        /// <param name="width">生成する画像の幅</param>
        /// <param name="height">生成する画像の高さ</param>
        /// <returns>白色度 0 ～ 1 のテクスチャを返します</returns>
        public float[,] Generate(int width, int height)
        {
            float[,] items = new float[height, width];
            for (int by = 0; by < height; by++)
                for (int bx = 0; bx < width; bx++)
                {
                    // Each sine lies in -1..1, so the sum times 0.25 plus 0.5 already lies in 0..1
                    // and the clamp only holds it there; the array is indexed [y, x].
                    items[by, bx] = System.Math.Max(0.0f, System.Math.Min(1.0f, ((float)System.Math.Sin(bx + noise.Function2D(bx + r, by + r)) + (float)System.Math.Sin(by + noise.Function2D(bx + r, by + r))) * 0.25f + 0.5f));
                }
            return items;
        }

        /// <summary>
        /// 生成器の状態をリセットします
        /// </summary>
        public void Reset() { r = rand.Next(5000); }
    }
}
