/*
 * Starts the viewer and holds its global settings in public static fields. Main picks a data
 * folder: one beside the executable if it exists, else an existing one under local application
 * data, else the one beside the executable. When ActivationGate.IsOwner() is true, the instance
 * either runs a clean-up path for one special argument or loads settings and runs ImageViewer.
 * Otherwise, if it has arguments and owns CommandGate, it writes them to a file in the settings
 * folder. LoadSettings and SaveSettings read and write one packed binary file in a fixed field
 * order, and SortPaths orders paths with the static comparers chosen by SortMode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

internal sealed class Startup
{
	/// <summary>
	/// There is one shared instance per sort order, and SortPaths picks among them by SortMode. The
	/// Created and Modified orders share dateAscend and dateDescend, because only the date placed
	/// in each entry differs between them.
	/// </summary>
	private static NameComparer nameAscend = new NameComparer();
	private static NameDescendingComparer nameDescend = new NameDescendingComparer();
	private static ModifiedOldestFirstNameComparer takenAscend = new ModifiedOldestFirstNameComparer();
	private static ModifiedNewestFirstNameComparer takenDescend = new ModifiedNewestFirstNameComparer();
	private static DateAscendComparer dateAscend = new DateAscendComparer();
	private static ModifiedNewestFirstReverseNameComparer dateDescend = new ModifiedNewestFirstReverseNameComparer();
	private static FolderNameComparer typeAscend = new FolderNameComparer();
	private static FolderDescendingComparer typeDescend = new FolderDescendingComparer();
	private static SizeAscendingComparer sizeAscend = new SizeAscendingComparer();
	private static SizeDescendingComparer sizeDescend = new SizeDescendingComparer();

	[DllImport("user32.dll")]
	public static extern IntPtr GetForegroundWindow();

	[STAThread]
	static void Main()
	{
		// Both calls must come before any window exists, because SetCompatibleTextRenderingDefault
		// throws once a window has been created.
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		string startupPath = Application.StartupPath;
		string localFolder;
		// Avoids doubling the separator when StartupPath already ends with one, as it does for a
		// drive root.
		if (startupPath.EndsWith(Separator))
		{
			localFolder = startupPath + ResourceStrings.ResolveString(53105909);
		}
		else
		{
			localFolder = startupPath + Separator + ResourceStrings.ResolveString(53105909);
		}
		// If the folder beside the executable exists, it wins. Otherwise an existing folder under
		// local app data is used and flagged as legacy. If neither exists, the folder beside the
		// executable is still chosen, and LoadSettings later creates its settings subfolder
		// together with any missing parents.
		if (Directory.Exists(localFolder))
		{
			DataFolder = localFolder + Separator;
		}
		else
		{
			string legacyFolder = GetSpecialFolderPath(Environment.SpecialFolder.LocalApplicationData) + Separator + Application.CompanyName + Separator + Application.ProductName + Separator + ResourceStrings.ResolveString(53105909);
			if (Directory.Exists(legacyFolder))
			{
				DataFolder = legacyFolder + Separator;
				UsingLegacyFolder = true;
			}
			else
			{
				DataFolder = localFolder + Separator;
			}
		}
		// The settings, history, language and trash-path files are all resolved under this folder.
		// It must therefore be set before LoadSettings or ForwardArguments runs.
		SettingsFolder = DataFolder + ResourceStrings.ResolveString(53108162) + Separator;
		// Only the instance for which ActivationGate.IsOwner() is true becomes the viewer. It
		// disposes ActivationGate after Application.Run returns.
		if (ActivationGate.IsOwner())
		{
			// The embedded assembly is loaded before the resolve handler is attached. When the
			// runtime later fails to find an assembly by name, the handler can then ask
			// AssemblyLoader for a match.
			AssemblyLoader.LoadEmbeddedAssembly(ResourceStrings.ResolveString(53105806), ResourceStrings.ResolveString(53105826));
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
			SendToShortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.SendTo) + Separator + ResourceStrings.ResolveString(53105497);
			// This clean-up path needs exactly one argument equal to a resolved switch. It
			// optionally deletes the app-data folder, unregisters each of five extensions that
			// IsRegistered reports, and deletes the SendTo shortcut only if it targets this
			// executable. It then exits without opening a window.
			if (ArgCount == 2 && CommandArgs[1] == ResourceStrings.ResolveString(53105512))
			{
				try
				{
					string appFolder = GetSpecialFolderPath(Environment.SpecialFolder.LocalApplicationData) + Separator + Application.CompanyName + Separator + Application.ProductName;
					// The folder is deleted recursively only if it exists and the user answers
					// Yes. Answering No still lets the remaining clean-up run.
					if (Directory.Exists(appFolder) && MessageBox.Show(ResourceStrings.ResolveString(53105524), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Directory.Delete(appFolder, true);
					}
					if (FileAssociationRegistry.IsRegistered(ResourceStrings.ResolveString(53103736), false))
					{
						FileAssociationRegistry.Unregister(ResourceStrings.ResolveString(53103736), false);
					}
					if (FileAssociationRegistry.IsRegistered(ResourceStrings.ResolveString(53103629), false))
					{
						FileAssociationRegistry.Unregister(ResourceStrings.ResolveString(53103629), false);
					}
					if (FileAssociationRegistry.IsRegistered(ResourceStrings.ResolveString(53103642), false))
					{
						FileAssociationRegistry.Unregister(ResourceStrings.ResolveString(53103642), false);
					}
					if (FileAssociationRegistry.IsRegistered(ResourceStrings.ResolveString(53103617), false))
					{
						FileAssociationRegistry.Unregister(ResourceStrings.ResolveString(53103617), false);
					}
					if (FileAssociationRegistry.IsRegistered(ResourceStrings.ResolveString(53103663), false))
					{
						FileAssociationRegistry.Unregister(ResourceStrings.ResolveString(53103663), false);
					}
					// Passing false keeps IsShortcutToThisExe silent. A shortcut that cannot be
					// read, or that points elsewhere, yields false and is left in place.
					if (IsShortcutToThisExe(false))
					{
						File.Delete(SendToShortcutPath);
					}
					return;
				}
				catch (Exception ex)
				{
					// The first failure stops the clean-up at that step. The message is shown and
					// the remaining steps are skipped.
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}
			// These paths are built from DataFolder and SettingsFolder, so they are set only after
			// both are known. TrashFolder starts equal to DefaultTrashFolder, which makes
			// SaveTrashFolder skip writing until the path changes.
			CacheFolder = DataFolder + ResourceStrings.ResolveString(53105434) + Separator;
			TrashFolder = DefaultTrashFolder = DataFolder + ResourceStrings.ResolveString(53100861);
			TrashFolderFile = SettingsFolder + ResourceStrings.ResolveString(53105454);
			UpdateStampPath = SettingsFolder + ResourceStrings.ResolveString(53105470);
			CheckForUpdates(false);
			// Colors are reset first, so any fields the settings file does not reach keep these
			// defaults. LoadSettings must run before Trans.Init because it fills LangFile.
			InitializeColors();
			LoadSettings();
			PELRIMEX.Trans.Init(LangFile, false);
			Application.Run(new ImageViewer());
			ActivationGate.Dispose();
			return;
		}
		// A later instance with arguments that owns CommandGate hands them off through
		// ForwardArguments. Without arguments, or without the lock, it exits at once.
		if (ArgCount > 1 && CommandGate.IsOwner())
		{
			ForwardArguments();
		}
	}

	static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
	{
		// Returns whatever AssemblyLoader finds for the requested full name. A null result lets
		// the runtime report the load failure as usual.
		return AssemblyLoader.FindLoadedAssembly(args.Name);
	}

	public static void CheckForUpdates(bool manual)
	{
		// Runs only when UpdateGate.IsOwner() is true and the stamp file exists, so without that
		// file neither automatic nor manual checks start. A manual call always starts a checker.
		if (UpdateGate.IsOwner() && File.Exists(UpdateStampPath))
		{
			if (manual)
			{
				new UpdateChecker(true).Start(false);
				return;
			}
			StreamReader reader = new StreamReader(new FileStream(UpdateStampPath, FileMode.Open, FileAccess.Read), Encoding.ASCII);
			using (reader)
			{
				// Only the first line of the stamp file is compared, and only with today's day of
				// the month. For example, a stamp of "14" skips the automatic check on any 14th,
				// including the 14th of another month.
				if (reader.ReadLine() != DateTime.Now.Day.ToString())
				{
					new UpdateChecker(false).Start(false);
				}
			}
		}
	}

	/// <summary>
	/// ShowJpeg adds two resolved extensions and each other flag adds one, so the list holds zero
	/// to five entries. It is empty when all four flags are off.
	/// </summary>
	public static List<string> GetSelectedExtensions()
	{
		var extensions = new List<string>();
		if (ShowJpeg)
		{
			extensions.Add(ResourceStrings.ResolveString(53103736));
			extensions.Add(ResourceStrings.ResolveString(53103629));
		}
		if (ShowPng)
		{
			extensions.Add(ResourceStrings.ResolveString(53103617));
		}
		if (ShowBmp)
		{
			extensions.Add(ResourceStrings.ResolveString(53103642));
		}
		if (ShowGif)
		{
			extensions.Add(ResourceStrings.ResolveString(53103663));
		}
		return extensions;
	}

	public static bool IsDefaultAccent()
	{
		// True when no custom accent is in use, or when AccentColor.Name equals either of two
		// resolved names. GetAccentColor then returns DefaultAccentColor instead of AccentColor.
		return !UseCustomAccent || AccentColor.Name == ResourceStrings.ResolveString(53105608) || AccentColor.Name == ResourceStrings.ResolveString(53105626);
	}

	/// <summary>
	/// Restores the built-in dark palette. It also clears UseCustomAccent, so a later SaveSettings
	/// writes no accent bytes.
	/// </summary>
	public static void InitializeColors()
	{
		BackColor = Color.FromArgb(48, 48, 48);
		HeaderColor = Color.FromArgb(64, 64, 64);
		AccentColor = DefaultAccentColor;
		UseCustomAccent = false;
		TextColor = Color.Gainsboro;
		HighlightColor = Color.WhiteSmoke;
		BorderColor = Color.FromArgb(28, 28, 28);
		ShadowColor = Color.FromArgb(20, 20, 20);
	}

	public static Color GetAccentColor()
	{
		if (IsDefaultAccent())
		{
			return DefaultAccentColor;
		}
		return AccentColor;
	}

	public static List<string> SortPaths(List<string> paths)
	{
		// With AsFound, the input list is returned unchanged. Otherwise each path becomes a
		// FileEntry with its folder, base name and extension, plus only the key that the chosen
		// sort needs. Any path whose parsing or lookup throws is dropped, so the result can be
		// shorter than the input.
		if (SortMode != SortOrder.AsFound)
		{
			var entries = new List<FileEntry>();
			foreach (string path in paths)
			{
				try
				{
					var entry = new FileEntry();
					entry.Folder(Path.GetDirectoryName(path));
					entry.Name(Path.GetFileNameWithoutExtension(path));
					entry.Extension(Path.GetExtension(path));
					// Taken, created and modified orders fill Date, and the size orders fill Size.
					// Name and type orders need neither and leave both unset.
					switch (SortMode)
					{
						case SortOrder.TakenAscend:
							entry.Date(GetDateTaken(path));
							break;
						case SortOrder.TakenDescend:
							entry.Date(GetDateTaken(path));
							break;
						case SortOrder.CreatedAscend:
							entry.Date(GetCreatedTime(path));
							break;
						case SortOrder.CreatedDescend:
							entry.Date(GetCreatedTime(path));
							break;
						case SortOrder.ModifiedAscend:
							entry.Date(GetModifiedTime(path));
							break;
						case SortOrder.ModifiedDescend:
							entry.Date(GetModifiedTime(path));
							break;
						case SortOrder.SizeAscend:
							entry.Size(GetFileSize(path));
							break;
						case SortOrder.SizeDescend:
							entry.Size(GetFileSize(path));
							break;
					}
					entries.Add(entry);
				}
				catch
				{
				}
			}
			// TakenAscend and TakenDescend have their own comparers, while Created and Modified
			// reuse dateAscend and dateDescend. A SortMode value not listed here leaves the
			// entries in scan order.
			switch (SortMode)
			{
				case SortOrder.NameAscend:
					entries.Sort(nameAscend);
					break;
				case SortOrder.NameDescend:
					entries.Sort(nameDescend);
					break;
				case SortOrder.TakenAscend:
					entries.Sort(takenAscend);
					break;
				case SortOrder.TakenDescend:
					entries.Sort(takenDescend);
					break;
				case SortOrder.CreatedAscend:
					entries.Sort(dateAscend);
					break;
				case SortOrder.CreatedDescend:
					entries.Sort(dateDescend);
					break;
				case SortOrder.ModifiedAscend:
					entries.Sort(dateAscend);
					break;
				case SortOrder.ModifiedDescend:
					entries.Sort(dateDescend);
					break;
				case SortOrder.TypeAscend:
					entries.Sort(typeAscend);
					break;
				case SortOrder.TypeDescend:
					entries.Sort(typeDescend);
					break;
				case SortOrder.SizeAscend:
					entries.Sort(sizeAscend);
					break;
				case SortOrder.SizeDescend:
					entries.Sort(sizeDescend);
					break;
			}
			// The list is rebuilt from the sorted entries. A separator is inserted unless the
			// folder already ends with one, so "C:\" plus "a.jpg" becomes "C:\a.jpg", not
			// "C:\\a.jpg".
			paths = new List<string>();
			foreach (FileEntry entry in entries)
			{
				if (entry.Folder().EndsWith(Separator))
				{
					paths.Add(entry.Folder() + entry.Name() + entry.Extension());
				}
				else
				{
					paths.Add(entry.Folder() + Separator + entry.Name() + entry.Extension());
				}
			}
		}
		return paths;
	}

	public static Font GetUiFont()
	{
		// Uses the system message-box font family at FontSize points, with a minimum of 8. For
		// example, a stored 6 gives an 8-point font.
		string familyName = SystemFonts.MessageBoxFont.FontFamily.Name;
		int size;
		if (FontSize >= 8)
		{
			size = FontSize;
		}
		else
		{
			size = 8;
		}
		return new Font(familyName, size);
	}

	public static string GetSpecialFolderPath(Environment.SpecialFolder folder)
	{
		return Environment.GetFolderPath(folder);
	}

	static void ForwardArguments()
	{
		// Overwrites the forward file with one argument per line. With three or more entries,
		// writing starts at index 2 when the first argument equals a resolved switch, otherwise at
		// index 1. For example, [exe, switch, a.jpg] writes only a.jpg. With exactly two entries,
		// the single argument is written even if it is the switch.
		try
		{
			StreamWriter writer = new StreamWriter(SettingsFolder + ResourceStrings.ResolveString(53108221));
			using (writer)
			{
				if (ArgCount > 2)
				{
					int index;
					if (CommandArgs[1] == ResourceStrings.ResolveString(53103675))
					{
						index = 2;
					}
					else
					{
						index = 1;
					}
					while (index < ArgCount)
					{
						writer.WriteLine(CommandArgs[index]);
						index++;
					}
				}
				else if (ArgCount == 2)
				{
					writer.WriteLine(CommandArgs[1]);
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		// CommandGate stays owned for a second after the file is written, so another starting
		// instance sees the lock as held during that time.
		System.Threading.Thread.Sleep(1000);
		CommandGate.Dispose();
	}

	private static DateTime GetDateTaken(string path)
	{
		try
		{
			using (Image image = Image.FromFile(path))
			{
				// The property bytes are read as ASCII and split on ':' and ' ' into six integers.
				// For example, "2021:05:03 14:22:07" gives 3 May 2021 at 14:22:07.
				if (Array.IndexOf(image.PropertyIdList, 36867) > -1)
				{
					string[] parts = Encoding.ASCII.GetString(image.GetPropertyItem(36867).Value).Split(new char[]
					{
						':',
						' '
					});
					return new DateTime(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]), int.Parse(parts[4]), int.Parse(parts[5]));
				}
			}
		}
		catch
		{
		}
		// Any failure above falls through to the last-write time. If that also throws,
		// DateTime.MinValue is returned, which sorts first in ascending order.
		try
		{
			return File.GetLastWriteTime(path);
		}
		catch
		{
		}
		return DateTime.MinValue;
	}

	private static DateTime GetCreatedTime(string path)
	{
		// If the call throws, DateTime.MinValue is returned, so that file sorts before all others
		// in ascending date order. GetModifiedTime below does the same.
		try
		{
			return File.GetCreationTime(path);
		}
		catch
		{
		}
		return DateTime.MinValue;
	}

	private static DateTime GetModifiedTime(string path)
	{
		try
		{
			return File.GetLastWriteTime(path);
		}
		catch
		{
		}
		return DateTime.MinValue;
	}

	private static long GetFileSize(string path)
	{
		// Returns -1 when the length cannot be read, so such a file sorts below every real size,
		// including empty files of length 0.
		try
		{
			return new FileInfo(path).Length;
		}
		catch
		{
		}
		return -1L;
	}

	public static bool IsDirectory(string path)
	{
		// False when the attributes cannot be read, for example for a path that does not exist.
		// LoadHistory then falls through to its File.Exists test.
		try
		{
			return (File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;
		}
		catch
		{
		}
		return false;
	}

	public static bool RegisterFileType(string extension)
	{
		// Expects a leading dot. For example, ".png" gives "png", which names an icon file in
		// CacheFolder and becomes the upper-case prefix "PNG" of the description. The icon path is
		// passed only if that file exists, otherwise null.
		string name = extension.Substring(1);
		string iconPath = CacheFolder + name + ResourceStrings.ResolveString(53105641);
		string description = name.ToUpper() + ResourceStrings.ResolveString(53105634);
		return FileAssociationRegistry.Register(extension, description, File.Exists(iconPath) ? iconPath : null);
	}

	public static bool IsShortcutToThisExe(bool showErrors)
	{
		bool result;
		try
		{
			// Opens the SendTo shortcut through the Windows Script Host COM object and compares
			// its target with this executable's full path, ignoring case. Any exception yields
			// false, and the message is shown only when showErrors is true.
			result = ((IWshRuntimeLibrary.IWshShortcut)new IWshRuntimeLibrary.WshShellClass().CreateShortcut(SendToShortcutPath)).TargetPath.Equals(Path.GetFullPath(Application.ExecutablePath), StringComparison.OrdinalIgnoreCase);
		}
		catch (Exception ex)
		{
			if (showErrors)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			result = false;
		}
		return result;
	}

	static void LoadHistory()
	{
		// The condition parses as KeepHistory && ((ArgCount < 2) | restoreRequested), because <
		// binds tighter than |, and | binds tighter than &&. History therefore loads only when
		// there are no arguments, or exactly two whose first matches a resolved switch.
		bool restoreRequested = ArgCount == 3 && CommandArgs[1] == ResourceStrings.ResolveString(53108099);
		if (KeepHistory && ArgCount < 2 | restoreRequested)
		{
			ScanSelection selection = new ScanSelection();
			try
			{
				string historyPath = SettingsFolder + ResourceStrings.ResolveString(53108210);
				if (File.Exists(historyPath))
				{
					StreamReader reader = new StreamReader(historyPath, Encoding.Default);
					using (reader)
					{
						string line;
						while (!reader.EndOfStream)
						{
							// Each line becomes a folder if it is a directory, or a file if it
							// exists. Any other line is dropped.
							if (IsDirectory(line = reader.ReadLine()))
							{
								selection.Folders.Add(line);
							}
							else if (File.Exists(line))
							{
								selection.Files.Add(line);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// History is replaced even after a read error and keeps whatever lines were read
			// before the failure.
			History = selection;
		}
	}

	static void SaveHistory()
	{
		if (KeepHistory)
		{
			try
			{
				// Files are written first, then folders. An empty History deletes the file
				// instead, and the return inside the using block is what skips that deletion after
				// a successful write.
				if (History.Files.Count + History.Folders.Count > 0)
				{
					StreamWriter writer = new StreamWriter(SettingsFolder + ResourceStrings.ResolveString(53108210), false, Encoding.Default);
					using (writer)
					{
						foreach (string file in History.Files)
						{
							writer.WriteLine(file);
						}
						foreach (string folder in History.Folders)
						{
							writer.WriteLine(folder);
						}
						return;
					}
				}
				File.Delete(SettingsFolder + ResourceStrings.ResolveString(53108210));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}

	static void LoadTrashFolder()
	{
		try
		{
			if (File.Exists(TrashFolderFile))
			{
				BinaryReader reader = new BinaryReader(new FileStream(TrashFolderFile, FileMode.Open, FileAccess.Read, FileShare.None));
				using (reader)
				{
					// Reads the layout written by SaveTrashFolder: a 16-bit byte count followed by
					// that many UTF-16 bytes. For example, a 4-character path has the count 8.
					// Without the file, TrashFolder keeps the default set in Main.
					TrashFolder = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadInt16()));
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	public static void SaveTrashFolder()
	{
		// Writes only when the path differs from the default, so a default path leaves any
		// existing file untouched; DeleteTrashFolderFile removes that file. Convert.ToInt16 throws
		// when the byte count exceeds 32767, that is, for paths longer than 16383 characters, and
		// the message is shown.
		if (TrashFolder != DefaultTrashFolder)
		{
			try
			{
				BinaryWriter writer = new BinaryWriter(new FileStream(TrashFolderFile, FileMode.Create, FileAccess.Write, FileShare.None));
				using (writer)
				{
					byte[] bytes = Encoding.Unicode.GetBytes(TrashFolder);
					writer.Write(Convert.ToInt16(bytes.Length));
					writer.Write(bytes);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}

	static void LoadLangFile()
	{
		try
		{
			if (File.Exists(SettingsFolder + LangFileName))
			{
				// The file is read as UTF-16. If it is missing, LangFile stays empty, and that
				// empty value is what Main passes to Trans.Init.
				LangFile = File.ReadAllText(SettingsFolder + LangFileName, Encoding.Unicode);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	static void SaveLangFile()
	{
		try
		{
			// Writes LangFile even when it is empty, so the file exists after any save.
			File.WriteAllText(SettingsFolder + LangFileName, LangFile, Encoding.Unicode);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	public static void DeleteTrashFolderFile()
	{
		try
		{
			File.Delete(TrashFolderFile);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	static void LoadSettings()
	{
		try
		{
			// If the settings folder is missing, it is created and every field keeps its default.
			// UsingLegacyFolder stays true only when a legacy data folder was chosen but has no
			// settings subfolder.
			if (Directory.Exists(SettingsFolder))
			{
				UsingLegacyFolder = false;
				try
				{
					string settingsPath = SettingsFolder + Application.ProductName + ResourceStrings.ResolveString(53105649);
					// The current-format file is tried first. Only when it is absent is the
					// older-format file read.
					if (File.Exists(settingsPath))
					{
						BinaryReader reader = new BinaryReader(new FileStream(settingsPath, FileMode.Open, FileAccess.Read, FileShare.None));
						using (reader)
						{
							// The read order must match SaveSettings byte for byte: two Int32 for
							// location, two UInt16 for size, single bytes for the mode, font,
							// toolbar, sort, opacity and pin values, a UInt16 interval, four flag
							// bytes, then RGB triples.
							WindowLocation = new Point(reader.ReadInt32(), reader.ReadInt32());
							WindowSize = new Size(reader.ReadUInt16(), reader.ReadUInt16());
							ViewMode = (ColorMode)reader.ReadByte();
							FontSize = reader.ReadSByte();
							ToolbarIconSize = reader.ReadByte();
							ToolbarDisplayStyle = reader.ReadByte();
							ToolbarPosition = reader.ReadByte();
							ToolbarTextRelation = reader.ReadByte();
							SortMode = (SortOrder)reader.ReadByte();
							Opacity = reader.ReadByte();
							PinSide = (DockSide)reader.ReadByte();
							SlideshowInterval = reader.ReadUInt16();
							// BitArray numbers bits from the lowest bit of the first byte, so
							// flags[8] is bit 0 of the second byte. Bit 15 is never read and
							// matches the false that SaveSettings writes at that position.
							System.Collections.BitArray flags = new System.Collections.BitArray(reader.ReadBytes(4));
							ShowBorder = flags[0];
							ShowTitleBar = flags[1];
							StartFullscreen = flags[2];
							StartMaximized = flags[3];
							ShowInTaskbar = flags[4];
							KeepHistory = flags[5];
							AutoHideToolbar = flags[6];
							UseTrashFolder = flags[7];
							StartPlaying = flags[8];
							StartShuffled = flags[9];
							HideIdleCursor = flags[10];
							AccentFrame = flags[11];
							UseCustomAccent = flags[12];
							AutoRotate = flags[13];
							SnapToEdges = flags[14];
							ShowJpeg = flags[16];
							ShowPng = flags[17];
							ShowBmp = flags[18];
							ShowGif = flags[19];
							ShowOpenButton = flags[20];
							ShowFolderButtons = flags[21];
							ShowShuffleButton = flags[22];
							ShowZoomButton = flags[23];
							ShowDeleteButton = flags[24];
							BackColor = Color.FromArgb(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
							HeaderColor = Color.FromArgb(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
							// The accent triple is present only when the flag just read is set.
							// Reading it otherwise would shift every later color by three bytes.
							if (UseCustomAccent)
							{
								AccentColor = Color.FromArgb(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
							}
							TextColor = Color.FromArgb(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
							HighlightColor = Color.FromArgb(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
							BorderColor = Color.FromArgb(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
							ShadowColor = Color.FromArgb(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
						}
					}
					else
					{
						settingsPath = SettingsFolder + Application.ProductName + ResourceStrings.ResolveString(53105538);
						if (File.Exists(settingsPath))
						{
							BinaryReader legacyReader = new BinaryReader(new FileStream(settingsPath, FileMode.Open, FileAccess.Read, FileShare.None));
							using (legacyReader)
							{
								WindowLocation = new Point(legacyReader.ReadInt32(), legacyReader.ReadInt32());
								WindowSize = new Size(legacyReader.ReadUInt16(), legacyReader.ReadUInt16());
								ViewMode = (ColorMode)legacyReader.ReadByte();
								// The older format stores the font size as an offset from the
								// system message-box size. For example, a 9-point system font with
								// a stored -2 gives 7, which is raised to 8. Convert.ToSByte
								// rounds the float sum and throws if it falls outside sbyte range.
								FontSize = Convert.ToSByte(SystemFonts.MessageBoxFont.SizeInPoints + legacyReader.ReadSByte());
								if (FontSize < 8)
								{
									FontSize = 8;
								}
								ToolbarIconSize = legacyReader.ReadByte();
								ToolbarDisplayStyle = legacyReader.ReadByte();
								ToolbarPosition = legacyReader.ReadByte();
								ToolbarTextRelation = legacyReader.ReadByte();
								SortMode = (SortOrder)legacyReader.ReadByte();
								Opacity = legacyReader.ReadByte();
								PinSide = (DockSide)legacyReader.ReadByte();
								SlideshowInterval = legacyReader.ReadUInt16();
								// The older format stores a full ARGB Int32 accent. It is marked
								// custom only when its Name matches neither of the resolved
								// default names.
								AccentColor = Color.FromArgb(legacyReader.ReadInt32());
								if (AccentColor.Name != ResourceStrings.ResolveString(53105608) && AccentColor.Name != ResourceStrings.ResolveString(53105626))
								{
									UseCustomAccent = true;
								}
								// The older flags come in 3, 2 and 1 bytes with a different
								// layout: AutoRotate is bit 12 instead of 13, the file-type flags
								// have their own bytes, and there is no shuffle-button or snap
								// flag, so those two keep their defaults.
								System.Collections.BitArray flags = new System.Collections.BitArray(legacyReader.ReadBytes(3));
								ShowBorder = flags[0];
								ShowTitleBar = flags[1];
								StartFullscreen = flags[2];
								StartMaximized = flags[3];
								ShowInTaskbar = flags[4];
								KeepHistory = flags[5];
								AutoHideToolbar = flags[6];
								UseTrashFolder = flags[7];
								StartPlaying = flags[8];
								StartShuffled = flags[9];
								HideIdleCursor = flags[10];
								AccentFrame = flags[11];
								AutoRotate = flags[12];
								System.Collections.BitArray scanFlags = new System.Collections.BitArray(legacyReader.ReadBytes(2));
								ShowJpeg = scanFlags[0];
								ShowPng = scanFlags[1];
								ShowBmp = scanFlags[2];
								ShowGif = scanFlags[3];
								System.Collections.BitArray extraFlags = new System.Collections.BitArray(legacyReader.ReadBytes(1));
								ShowOpenButton = extraFlags[0];
								ShowFolderButtons = extraFlags[1];
								ShowZoomButton = extraFlags[2];
								ShowDeleteButton = extraFlags[3];
							}
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				// Runs whether or not the settings file existed or parsed, but only when the
				// settings folder already existed. Fields read before any parse error keep their
				// new values.
				LoadHistory();
				LoadTrashFolder();
				LoadLangFile();
				return;
			}
			Directory.CreateDirectory(SettingsFolder);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	public static void SaveSettings()
	{
		try
		{
			// Always writes the current format and truncates any existing file. Convert.ToUInt16
			// and Convert.ToByte throw for values outside their range, and the message is shown.
			BinaryWriter writer = new BinaryWriter(new FileStream(SettingsFolder + Application.ProductName + ResourceStrings.ResolveString(53105649), FileMode.Create, FileAccess.Write, FileShare.None));
			using (writer)
			{
				writer.Write(WindowLocation.X);
				writer.Write(WindowLocation.Y);
				writer.Write(Convert.ToUInt16(WindowSize.Width));
				writer.Write(Convert.ToUInt16(WindowSize.Height));
				writer.Write(Convert.ToByte(ViewMode));
				writer.Write(FontSize);
				writer.Write(ToolbarIconSize);
				writer.Write(ToolbarDisplayStyle);
				writer.Write(ToolbarPosition);
				writer.Write(ToolbarTextRelation);
				writer.Write(Convert.ToByte(SortMode));
				writer.Write(Opacity);
				writer.Write(Convert.ToByte(PinSide));
				writer.Write(SlideshowInterval);
				// These 32 booleans fill exactly the four bytes that LoadSettings reads. Positions
				// 15 and 25 to 31 are written as false and ignored on load.
				System.Collections.BitArray flags = new System.Collections.BitArray(new bool[]
				{
					ShowBorder,
					ShowTitleBar,
					StartFullscreen,
					StartMaximized,
					ShowInTaskbar,
					KeepHistory,
					AutoHideToolbar,
					UseTrashFolder,
					StartPlaying,
					StartShuffled,
					HideIdleCursor,
					AccentFrame,
					UseCustomAccent,
					AutoRotate,
					SnapToEdges,
					false,
					ShowJpeg,
					ShowPng,
					ShowBmp,
					ShowGif,
					ShowOpenButton,
					ShowFolderButtons,
					ShowShuffleButton,
					ShowZoomButton,
					ShowDeleteButton,
					false,
					false,
					false,
					false,
					false,
					false,
					false
				});
				byte[] flagBytes = new byte[4];
				flags.CopyTo(flagBytes, 0);
				writer.Write(flagBytes);
				writer.Write(BackColor.R);
				writer.Write(BackColor.G);
				writer.Write(BackColor.B);
				writer.Write(HeaderColor.R);
				writer.Write(HeaderColor.G);
				writer.Write(HeaderColor.B);
				// Written only for a custom accent. LoadSettings checks the same flag to decide
				// whether these three bytes are present.
				if (UseCustomAccent)
				{
					writer.Write(AccentColor.R);
					writer.Write(AccentColor.G);
					writer.Write(AccentColor.B);
				}
				writer.Write(TextColor.R);
				writer.Write(TextColor.G);
				writer.Write(TextColor.B);
				writer.Write(HighlightColor.R);
				writer.Write(HighlightColor.G);
				writer.Write(HighlightColor.B);
				writer.Write(BorderColor.R);
				writer.Write(BorderColor.G);
				writer.Write(BorderColor.B);
				writer.Write(ShadowColor.R);
				writer.Write(ShadowColor.G);
				writer.Write(ShadowColor.B);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		// History and language are saved even when the settings write failed.
		SaveHistory();
		SaveLangFile();
	}
	public static Point WindowLocation = new Point(200, 100);

	public static Size WindowSize = new Size(700, 450);

	public static bool StartFullscreen = false;

	public static bool ShowInTaskbar = true;

	public static bool SnapToEdges = true;

	public static bool KeepHistory = false;

	public static bool StartMaximized = false;

	public static bool ShowTitleBar = true;

	public static bool ShowBorder = true;

	public static bool AutoRotate = true;

	public static bool UseTrashFolder = false;

	public static bool AutoHideToolbar = false;

	public static bool ShowJpeg = true;

	public static bool ShowPng = true;

	public static bool ShowBmp = true;

	public static bool ShowGif = true;

	public static bool StartPlaying = false;

	public static bool StartShuffled = false;

	public static bool HideIdleCursor = true;

	public static bool AccentFrame = false;

	public static bool UseCustomAccent = false;

	public static bool ShowOpenButton = true;

	public static bool ShowFolderButtons = false;

	public static bool ShowShuffleButton = true;

	public static bool ShowZoomButton = false;

	public static bool ShowDeleteButton = true;

	public static byte ToolbarIconSize = 32;

	public static byte ToolbarDisplayStyle = 0;

	public static byte ToolbarPosition = 0;

	public static byte ToolbarTextRelation = 0;

	public static byte Opacity = 100;

	/// <summary>
	/// Kept as a signed byte. GetUiFont raises any value below 8 to 8.
	/// </summary>
	public static sbyte FontSize = 9;

	public static DockSide PinSide = DockSide.None;

	public static ushort SlideshowInterval = 20;

	/// <summary>
	/// Ends with a separator in every branch of Main. The other folder and file paths are built by
	/// appending to it.
	/// </summary>
	public static string DataFolder;

	public static string SettingsFolder;

	public static string UpdateStampPath;

	public static string CacheFolder;

	/// <summary>
	/// The platform separator as a string, used both to join paths and to test their endings.
	/// </summary>
	public static string Separator = Path.DirectorySeparatorChar.ToString();

	/// <summary>
	/// Unlike DataFolder, this path has no trailing separator appended.
	/// </summary>
	public static string DefaultTrashFolder;

	public static string TrashFolderFile;

	public static string SendToShortcutPath;

	/// <summary>
	/// Replaced by LoadHistory only under its argument conditions. SaveHistory writes this back to
	/// disk.
	/// </summary>
	public static ScanSelection History = new ScanSelection();

	/// <summary>
	/// AsFound makes SortPaths return its input list unchanged.
	/// </summary>
	public static SortOrder SortMode = SortOrder.AsFound;

	public static ColorMode ViewMode = ColorMode.None;

	/// <summary>
	/// The colors stay Color.Empty until InitializeColors runs in Main.
	/// </summary>
	public static Color BackColor;

	public static Color HeaderColor;

	public static Color AccentColor;

	public static Color TextColor;

	public static Color HighlightColor;

	public static Color ShadowColor;

	public static Color BorderColor;

	/// <summary>
	/// GetAccentColor returns this whenever IsDefaultAccent is true.
	/// </summary>
	public static Color DefaultAccentColor = Color.FromArgb(30, 130, 190);

	/// <summary>
	/// Three locks with separate resolved names. ActivationGate decides which instance shows the
	/// viewer, CommandGate which one forwards arguments, and UpdateGate which one may check for
	/// updates.
	/// </summary>
	public static SingleInstanceLock ActivationGate = new SingleInstanceLock((ResourceStrings.ResolveString(53105707)));

	public static SingleInstanceLock CommandGate = new SingleInstanceLock((ResourceStrings.ResolveString(53105868)));

	public static SingleInstanceLock UpdateGate = new SingleInstanceLock((ResourceStrings.ResolveString(53105878)));

	/// <summary>
	/// Element 0 is the program path, so an ArgCount of 1 means no user arguments. Main,
	/// ForwardArguments and LoadHistory all read user arguments starting at index 1.
	/// </summary>
	public static string[] CommandArgs = Environment.GetCommandLineArgs();

	public static int ArgCount = CommandArgs.Length;

	/// <summary>
	/// Set to DefaultTrashFolder in Main, then overwritten by LoadTrashFolder when a saved path
	/// exists.
	/// </summary>
	public static string TrashFolder;

	public static string LangFile = string.Empty;

	static string LangFileName = "Language.dat";

	public static InfoWindow SettingsWindow;

	/// <summary>
	/// Set when the local-app-data folder is chosen, and cleared by LoadSettings whenever a
	/// settings subfolder exists.
	/// </summary>
	public static bool UsingLegacyFolder = false;
}
