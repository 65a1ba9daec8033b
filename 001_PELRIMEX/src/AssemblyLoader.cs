/*
 * Loads an assembly stored as a manifest resource of the running assembly and records it by full
 * name, so FindLoadedAssembly can return it later. LoadEmbeddedAssembly first tries to load the
 * raw bytes in memory. If that throws, it falls back to a copy in the temp folder, rewrites that
 * copy only when its SHA-1 hash differs from the resource bytes, and loads from the file.
 */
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
		byte[] bytes = null;
		Assembly assembly = null;
		using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(rsrclib)) {
			if (stream == null) {
				throw new Exception(rsrclib + ResourceStrings.ResolveString(53112677));
			}
			// The whole resource is read into one buffer, and these bytes are kept for the hash
			// comparison and the file write below.
			bytes = new byte[(int)stream.Length];
			stream.Read(bytes, 0, (int)stream.Length);
			try {
				assembly = Assembly.Load(bytes);
				loadedAssemblies.Add(assembly.FullName, assembly);
				return;
			}
			catch {
			}
		}
		bool fileOk = false;
		string tempFile;
		using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider()) {
			// The hash is turned into a string so that the resource bytes and the temp file can be
			// compared by content.
			string fileHash = BitConverter.ToString(sha1.ComputeHash(bytes)).Replace(ResourceStrings.ResolveString(53112606), string.Empty);
			tempFile = Path.GetTempPath() + temppath;
			if (File.Exists(tempFile)) {
				byte[] tempBytes = File.ReadAllBytes(tempFile);
				string tempFileHash = BitConverter.ToString(sha1.ComputeHash(tempBytes)).Replace(ResourceStrings.ResolveString(53112606), string.Empty);
				if (fileHash == tempFileHash) {
					fileOk = true;
				}
				else {
					fileOk = false;
				}
			}
			else {
				fileOk = false;
			}
		}
		// A temp copy with a matching hash is reused as it is, so the file is written only when it
		// is missing or differs.
		if (!fileOk) {
			File.WriteAllBytes(tempFile, bytes);
		}
		assembly = Assembly.LoadFile(tempFile);
		loadedAssemblies.Add(assembly.FullName, assembly);
	}

	public static Assembly FindLoadedAssembly(string assemblyName) {
		// Returns null before any load has happened, or when the name is not the exact full name
		// used as the key.
		if (loadedAssemblies == null || loadedAssemblies.Count == 0) {
			return null;
		}
		if (loadedAssemblies.ContainsKey(assemblyName)) {
			return loadedAssemblies[assemblyName];
		}
		return null;
	}
}
