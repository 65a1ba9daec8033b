/*
 * Collects file paths from a ScanSelection on a BackgroundWorker and hands them out in sorted
 * batches through ReportProgress, with the batch size as the progress value. A single chosen file
 * with no folders widens the scan to every matching file in its folder. Several chosen files are
 * reported as they are. Folders are walked recursively, with one batch per folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

internal sealed class FileScanner {

	private BackgroundWorker worker;

	private List<string> extensions;

	private ScanSelection selection;

	private int count;

	private int extensionCount;

	private StringComparison comparison;

	public FileScanner(ScanSelection srcpth, BackgroundWorker bgwrkr) {
		comparison = StringComparison.OrdinalIgnoreCase;
		selection = srcpth;
		worker = bgwrkr;
		extensions = Startup.GetSelectedExtensions();
		extensionCount = extensions.Count;
	}

	public void Scan() {
		count = selection.Files.Count;
		// With no folders and no files, nothing is reported.
		if (selection.Folders.Count == 0) {
			if (count > 0) {
				if (count == 1) {
					ScanFolder(Path.GetDirectoryName(selection.Files[0]));
					return;
				}
				worker.ReportProgress(count, Startup.SortPaths(selection.Files));
				return;
			}
		} else {
			if (count > 0) {
				worker.ReportProgress(count, Startup.SortPaths(selection.Files));
			}
			foreach (string folder in selection.Folders) {
				ScanTree(folder);
			}
		}
	}

	private void ScanFolder(string folder) {
		List<string> list = new List<string>();
		string[] files = Directory.GetFiles(folder);
		for (int i = 0; i < files.Length; i++) {
			for (int j = 0; j < extensionCount; j++) {
				// A file matches when its path ends with any selected extension, ignoring case;
				// the break stops it from being added twice.
				if (files[i].EndsWith(extensions[j], comparison)) {
					list.Add(files[i]);
					break;
				}
			}
		}
		count = list.Count;
		if (count > 0) {
			worker.ReportProgress(count, Startup.SortPaths(list));
		}
	}

	private void ScanTree(string folder) {
		// An error such as an unreadable folder stops only that branch, while sibling folders
		// still get scanned.
		try {
			ScanFolder(folder);
			string[] directories = Directory.GetDirectories(folder);
			for (int i = 0; i < directories.Length; i++) {
				// Cancellation is checked between subfolders, so the folder currently being listed
				// is finished first.
				if (worker.CancellationPending) {
					break;
				}
				ScanTree(directories[i]);
			}
		}
		catch {
		}
	}
}
