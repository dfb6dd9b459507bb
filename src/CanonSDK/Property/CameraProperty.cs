using System.Collections;

namespace CanonSDK.Property
{
    public class CameraProperty
    {
        /// <summary>
        /// Value tables of the camera properties, keyed by property ID.
        /// </summary>
        public static Hashtable g_PropList = new Hashtable();
    }
}
