using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace Activation.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)SettingsBase.Synchronized((SettingsBase)new Settings());

		public static Settings Default
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return defaultInstance;
			}
		}
	}
}
