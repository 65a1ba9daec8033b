/*
 * Gives typed access to the assembly's embedded images. GetResourceManager builds one shared
 * ResourceManager on first use. Each accessor asks it for one object under a key from
 * ResourceStrings.ResolveString, passing the culture stored by SetResourceCulture, and casts the
 * result to Icon or Bitmap. The accessors keep no reference to what they return, so every call
 * asks the manager again. A resource stored under a key with a different type makes the cast throw
 * InvalidCastException.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;

[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class Resources2
{
	/// <summary>
	/// Null until the first GetResourceManager call. Every accessor goes through that method rather
	/// than this field, so none of them sees the null.
	/// </summary>
	private static System.Resources.ResourceManager resourceManager;

	/// <summary>
	/// Null unless SetResourceCulture has been called. A null culture makes
	/// ResourceManager.GetObject use the current UI culture of the calling thread.
	/// </summary>
	private static System.Globalization.CultureInfo resourceCulture;

	/// <summary>
	/// Every member is static, so this constructor has nothing to set up.
	/// </summary>
	internal Resources2()
	{
	}

	/// <summary>
	/// Binds the manager to this class's assembly, so lookups read that assembly's manifest
	/// resources under the resolved base name. Later calls return the same instance.
	/// </summary>
	internal static System.Resources.ResourceManager GetResourceManager()
	{
		if (Resources2.resourceManager == null)
		{
			Resources2.resourceManager = new System.Resources.ResourceManager(ResourceStrings.ResolveString(53105583), typeof(Resources2).Assembly);
		}
		return Resources2.resourceManager;
	}

	internal static System.Globalization.CultureInfo GetResourceCulture()
	{
		return Resources2.resourceCulture;
	}

	/// <summary>
	/// Affects only accessor calls made after it. The cached manager is kept, because the culture
	/// is passed per lookup rather than stored in the manager.
	/// </summary>
	internal static void SetResourceCulture(global::System.Globalization.CultureInfo culture)
	{
		Resources2.resourceCulture = culture;
	}

	/// <summary>
	/// The only accessor that casts to Icon instead of Bitmap, so the resource behind this key must
	/// be stored as an icon.
	/// </summary>
	internal static System.Drawing.Icon AppIcon()
	{
		return (System.Drawing.Icon)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105225), Resources2.resourceCulture);
	}

	/// <summary>
	/// Each Bitmap accessor from here on repeats this pattern and differs only in the key number
	/// passed to ResourceStrings. Pointing an accessor at another resource means changing only that
	/// number.
	/// </summary>
	internal static System.Drawing.Bitmap CenterIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105246), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap DonateIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105262), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap FillIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105278), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap FitIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105164), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap LastIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105155), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap LoadIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105169), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap MenuIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105191), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap NextIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105205), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap NormalIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105355), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap OkIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105369), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap PauseIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105389), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap PinDownIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105378), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap PinNoneIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105293), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap PinRightIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105308), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap PinUpIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105326), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap PlayIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105343), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap QuitIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104973), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap SettingsIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104963), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap ShuffleIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104982), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap StretchIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104999), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap TileIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105014), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap TrashIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104900), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap ZoomIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104917), Resources2.resourceCulture);
	}

	/// <summary>
	/// ZoomInIcon and ZoomOutIcon differ from ZoomIcon only in their key. A caller that wants to
	/// reuse one bitmap must keep its own reference to it.
	/// </summary>
	internal static System.Drawing.Bitmap ZoomInIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104939), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap ZoomOutIcon()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104955), Resources2.resourceCulture);
	}
}
