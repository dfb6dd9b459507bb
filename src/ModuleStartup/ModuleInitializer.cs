/*
 * Holds an empty static Initialize method and an empty constructor, both marked NoInlining so the
 * JIT always keeps them as separate calls.
 */
using System.Windows.Forms;
using System.Xml.XPath;

using System.Runtime.CompilerServices;

namespace ModuleStartup
{
    internal class ModuleInitializer
    { 
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInitializer()
        {
        }
    }
}
