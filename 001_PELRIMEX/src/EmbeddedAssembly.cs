using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Collections.Generic;

/// <summary>
/// Loads assemblies stored as manifest resources of the executing assembly and keeps them by full
/// name, so Get can return them later, for example from an assembly resolve handler.
/// </summary>
public static class EmbeddedAssembly
{
    private static Dictionary<string, Assembly> dic;

    /// <summary>
    /// embeddedResource must name a resource of the executing assembly, or an exception is thrown.
    /// Loading the same assembly twice throws in dic.Add, because its full name is already a key.
    /// </summary>
    public static void Load(string embeddedResource, string fileName)
    {
        if (dic == null)
            dic = new Dictionary<string, Assembly>();

        Byte[] ba = null;
        Assembly asm = null;

        using (Stream stm = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedResource))
        {
            if (stm == null)
                throw new Exception(embeddedResource + " is not found in Embedded Resources.");

            // Get byte array from embedded assembly.
            ba = new Byte[(int)stm.Length];
            stm.Read(ba, 0, (int)stm.Length);

            // If loading from memory fails, the exception is swallowed and the code below writes
            // the bytes under fileName in the temp folder and loads that file instead.
            try
            {
                // Load assembly from computer memory.
                asm = Assembly.Load(ba);
                // Add assembly to the dictionary.
                dic.Add(asm.FullName, asm);
                return;
            }
            catch { }
        }

        bool fileOk = false;
        string tempFile;

        // The temp file is rewritten only when its SHA1 differs from the resource bytes, so a
        // matching copy from an earlier run is reused.
        using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
        {
            // Get original assembly SHA1 string.
            string fileHash = BitConverter.ToString(sha1.ComputeHash(ba)).Replace("-", string.Empty);
            // Combine with Windows temporary path.
            tempFile = Path.GetTempPath() + fileName;

            if (File.Exists(tempFile))
            {
                // Get temporary file bytes.
                Byte[] bb = File.ReadAllBytes(tempFile);
                // Get temporary file SHA1 string.
                string tempFileHash = BitConverter.ToString(sha1.ComputeHash(bb)).Replace("-", string.Empty);

                if (fileHash == tempFileHash)
                {
                    // The file is ok, do not need rewrite.
                    fileOk = true;
                }
                else
                {
                    // The file is invalid, temporary assemblies are different.
                    fileOk = false;
                }
            }
            else
            {
                // Temporary assembly is not found.
                fileOk = false;
            }
        }

        // If temporary assembly has not the same hash string.
        if (!fileOk)
            // Write temporary assembly file.
            File.WriteAllBytes(tempFile, ba);
        // Load assembly from temporary file
        asm = Assembly.LoadFile(tempFile);
        // Add assembly to the dictionary.
        dic.Add(asm.FullName, asm);
    }

    /// <summary>
    /// Gets an embedded assembly to use.
    /// </summary>
    /// <param name="assemblyFullName">Full name of assembly to get.</param>
    /// <returns>Return a System.Reflection.Assembly object or null if assembly is not found.</returns>
    public static Assembly Get(string assemblyFullName)
    {
        // Returns null before Load has run and for any name that was not loaded.
        if ((dic == null) || (dic.Count == 0))
            return null;
        if (dic.ContainsKey(assemblyFullName))
            return dic[assemblyFullName];
        else
            return null;
    }
}
