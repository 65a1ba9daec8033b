using System;

public sealed class FileEntry {

	private string fullPath;

	private string directory;

	private string extension;

	private long size;

	private DateTime modified;

	public FileEntry() {
	}

	public string FullPath() {
		return fullPath;
	}

	public void FullPath(string value) {
		fullPath = value;
	}

	public string Directory() {
		return directory;
	}

	public void Directory(string value) {
		directory = value;
	}

	public string Extension() {
		return extension;
	}

	public void Extension(string value) {
		extension = value;
	}

	public long Size() {
		return size;
	}

	public void Size(long value) {
		size = value;
	}

	public DateTime Modified() {
		return modified;
	}

	public void Modified(DateTime value) {
		modified = value;
	}
}
