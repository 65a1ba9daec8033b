/*
 * Reports whether the program runs from a fixed drive, judged by the first character of its
 * startup path.
 */
using System;
using System.IO;
using System.Windows.Forms;

public static class RemovableDriveDetector {

	public static bool IsFixedDrive(bool showmsg) {
		DriveType driveType = DriveType.Unknown;
		try {
			driveType = new DriveInfo(Application.StartupPath[0].ToString()).DriveType;
		}
		catch (Exception ex) {
			if (showmsg) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		// If the lookup fails, the type stays Unknown, so the answer is false.
		return driveType == DriveType.Fixed;
	}
}
