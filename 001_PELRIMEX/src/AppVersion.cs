using System;

public sealed class AppVersion {

	private readonly Version version;

	public AppVersion(string text) {
		version = new Version(text);
	}

	public static bool operator >(AppVersion left, AppVersion right) {
		return left.version > right.version;
	}

	public static bool operator <(AppVersion left, AppVersion right) {
		return left.version < right.version;
	}

	public override string ToString() {
		return version.ToString();
	}
}
