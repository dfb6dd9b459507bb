using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace ThumbPagesControl.Properties
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (resourceMan == null)
				{
					ResourceManager manager = new ResourceManager("ThumbPagesControl.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = manager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Resources.resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Resources.resourceCulture = value;
			}
		}

		internal static Bitmap Camera
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(99956), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap InsDisable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(99972), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap InsEnable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(99996), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap leftbg
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100018), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap LoadAnimate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100034), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap loading
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100060), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap loading_2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100078), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap LoadingAni
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100100), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap LoadWaiting
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100124), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap New
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100150), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap NewDisable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100160), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap NewEnable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100184), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap NewShotDisable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100206), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap NewShotEnable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100238), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap RepDisable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100268), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap RepEnable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100292), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap rightbg
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100314), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap Select
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100332), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap Waiting
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				object obj = Resources.ResourceManager.GetObject(StringDecoder.Decode(100348), Resources.resourceCulture);
				return (Bitmap)obj;
			}
		}
	}
}
