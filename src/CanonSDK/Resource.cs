using System.Resources;

namespace CanonSDK
{
    /// <summary>
    /// Display texts of the camera property tables (Resource/Core.resx).
    /// </summary>
    internal static class Resource
    {
        internal static readonly ResourceManager Core = new ResourceManager("CanonSDK.Resource.Core", typeof(Resource).Assembly);
    }
}
