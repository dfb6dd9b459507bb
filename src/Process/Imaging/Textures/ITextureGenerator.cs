namespace Process.Imaging.Textures
{
    /// <summary>
    /// Interface for texture generators.
    /// </summary>
    public interface ITextureGenerator
    {
        // Generate new texture
        float[,] Generate(int width, int height);

        // Reset internal state of the texture generator
        void Reset();
    }
}
