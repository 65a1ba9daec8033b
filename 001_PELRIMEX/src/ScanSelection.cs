/*
 * Holds the files and folders chosen for one scan; both lists start empty.
 */
using System.Collections.Generic;

internal sealed class ScanSelection {

	public List<string> Files;

	public List<string> Folders;

	public ScanSelection() {
		Files = new List<string>();
		Folders = new List<string>();
	}
}
