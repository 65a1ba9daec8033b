using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

public sealed class AssemblyLoader {

	private static Dictionary<string, Assembly> loadedAssemblies;

	public static void LoadEmbeddedAssembly(string rsrclib, string temppath) {
		if (loadedAssemblies == null) {
			loadedAssemblies = new Dictionary<string, Assembly>();
		}
		byte[] array = null;
		Assembly assembly = null;
		using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(rsrclib)) {
			if (stream == null) {
				throw new Exception(rsrclib + ResourceStrings.ResolveString(53112677));
			}
			array = new byte[(int)stream.Length];
			stream.Read(array, 0, (int)stream.Length);
			try {
				assembly = Assembly.Load(array);
				loadedAssemblies.Add(assembly.FullName, assembly);
				return;
			}
			catch {
			}
		}
		bool flag = false;
		string text = default(string);
		using (SHA1CryptoServiceProvider val = new SHA1CryptoServiceProvider()) {
			string text2 = BitConverter.ToString(val.ComputeHash(array)).Replace(ResourceStrings.ResolveString(53112606), string.Empty);
			text = Path.GetTempPath() + temppath;
			if (File.Exists(text)) {
				byte[] array2 = File.ReadAllBytes(text);
				string text3 = BitConverter.ToString(val.ComputeHash(array2)).Replace(ResourceStrings.ResolveString(53112606), string.Empty);
				if (text2 == text3) {
					flag = true;
				}
				else {
					flag = false;
				}
			}
			else {
				flag = false;
			}
		}
		if (!flag) {
			File.WriteAllBytes(text, array);
		}
		assembly = Assembly.LoadFile(text);
		loadedAssemblies.Add(assembly.FullName, assembly);
	}

	public static Assembly FindLoadedAssembly(string assmblyName) {
		if (loadedAssemblies == null || loadedAssemblies.Count == 0) {
			return null;
		}
		if (loadedAssemblies.ContainsKey(assmblyName)) {
			return loadedAssemblies[assmblyName];
		}
		return null;
	}
}
