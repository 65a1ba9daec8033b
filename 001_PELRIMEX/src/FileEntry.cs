/*
 * Holds the name, extension, folder, size and date of one file. It uses method pairs in place of
 * properties: the parameterless form reads a value and the one-argument form writes it.
 */
using System;

public sealed class FileEntry {

	private string name;

	private string extension;

	private string folder;

	private long size;

	private DateTime date;

	public string Name() {
		return name;
	}

	public void Name(string value) {
		name = value;
	}

	public string Extension() {
		return extension;
	}

	public void Extension(string value) {
		extension = value;
	}

	public string Folder() {
		return folder;
	}

	public void Folder(string value) {
		folder = value;
	}

	public long Size() {
		return size;
	}

	public void Size(long value) {
		size = value;
	}

	public DateTime Date() {
		return date;
	}

	public void Date(DateTime value) {
		date = value;
	}
}
