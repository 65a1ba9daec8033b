using System.CodeDom.Compiler;
using System.Diagnostics;

[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class Resources2
{
	private static System.Resources.ResourceManager resourceManager;

	private static System.Globalization.CultureInfo resourceCulture;

	internal Resources2()
	{
	}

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

	internal static void SetResourceCulture(global::System.Globalization.CultureInfo culture)
	{
		Resources2.resourceCulture = culture;
	}

	internal static System.Drawing.Icon AppIcon()
	{
		return (System.Drawing.Icon)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105225), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image01()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105246), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image02()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105262), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image03()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105278), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image04()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105164), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image05()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105155), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image06()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105169), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image07()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105191), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image08()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105205), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image09()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105355), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image10()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105369), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image11()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105389), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image12()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105378), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image13()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105293), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image14()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105308), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image15()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105326), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image16()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105343), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image17()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104973), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image18()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104963), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image19()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104982), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image20()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104999), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image21()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53105014), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image22()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104900), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image23()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104917), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image24()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104939), Resources2.resourceCulture);
	}

	internal static System.Drawing.Bitmap Image25()
	{
		return (System.Drawing.Bitmap)Resources2.GetResourceManager().GetObject(ResourceStrings.ResolveString(53104955), Resources2.resourceCulture);
	}
}
