/*
 * Runs an update check as a BackgroundPoller job. It reads a version line from a resource address.
 * If that version is newer than the product version, it also reads a download address and notes,
 * downloads the installer to the temp folder and offers it in a dialog. With no newer version, it
 * writes the current day of the month to the stamp file and may show the notes. UpdateGate is
 * disposed once the work ends, and the program exits if the installer was started.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

internal sealed class UpdateChecker : BackgroundPoller {

	private bool showNoUpdateMessages;

	public UpdateChecker(bool showsorrynomessages) {
		// Calls SetOwner(false) on the shared UpdateGate, which DoWork disposes when it finishes.
		Startup.UpdateGate.SetOwner(false);
		showNoUpdateMessages = showsorrynomessages;
	}

	protected override void DoWork(object param) {
		bool newer = false;
		bool installerStarted = false;
		AppVersion latest;
		string responseUri = string.Empty;
		// Default message, replaced by the server's notes only when a newer version is found.
		string messages = ResourceStrings.ResolveString(53105098);
		try {
			using (WebResponse response = WebRequest.Create(ResourceStrings.ResolveString(53105044)).GetResponse()) {
				// The response is read as UTF-16 text: the first line is the version, the second
				// the download address, and the rest the notes.
				StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.Unicode);
				try {
					latest = new AppVersion(streamReader.ReadLine());
					if (newer = (latest > new AppVersion(Application.ProductVersion))) {
						responseUri = streamReader.ReadLine();
						messages = streamReader.ReadToEnd();
					}
				}
				finally {
					streamReader.Dispose();
				}
			}
			if (newer) {
				string installer = Path.GetTempPath() + Startup.Separator + ResourceStrings.ResolveString(53104734) + latest + ResourceStrings.ResolveString(53104746);
				try {
					// Any earlier file at the installer path is removed first, and a failed delete
					// is ignored.
					File.Delete(installer);
				}
				catch {
				}
				using (WebClient webClient = new WebClient()) {
					webClient.DownloadFile(responseUri, installer);
				}
				TextViewerForm viewer = new TextViewerForm(ResourceStrings.ResolveString(53104767) + latest + Environment.NewLine + Environment.NewLine + messages, true);
				try {
					// OK starts the downloaded installer with resource arguments and marks the
					// program to exit; Yes opens a resource page in the browser instead.
					switch (viewer.ShowDialog()) {
						case DialogResult.OK:
							System.Diagnostics.Process.Start(installer, ResourceStrings.ResolveString(53104703));
							installerStarted = true;
							break;
						case DialogResult.Yes:
							BrowserLauncher.OpenUrl(ResourceStrings.ResolveString(53104651), true);
							break;
					}
				}
				finally {
					viewer.Dispose();
				}
			}
			else {
				try {
					StreamWriter streamWriter = new StreamWriter(new FileStream(Startup.UpdateStampPath, FileMode.Create, FileAccess.Write), Encoding.ASCII);
					streamWriter.Write(DateTime.Now.Day.ToString());
					streamWriter.Dispose();
				}
				catch (Exception ex) {
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				if (showNoUpdateMessages) {
					ShowMessage(messages);
				}
			}
		}
		catch (Exception ex) {
			// A failure in the check, the download or the dialog ends up here as one message that
			// starts with the product name.
			ShowMessage(Application.ProductName + ResourceStrings.ResolveString(53104845) + ex.Message);
		}
		Startup.UpdateGate.Dispose();
		if (installerStarted) {
			Application.Exit();
		}
	}

	private void ShowMessage(string messages) {
		TextViewerForm viewer = new TextViewerForm(messages, false);
		try {
			// Only the Yes result opens the resource page.
			if (viewer.ShowDialog() != DialogResult.Yes) {
				return;
			}
			BrowserLauncher.OpenUrl(ResourceStrings.ResolveString(53104822), true);
		}
		finally {
			viewer.Dispose();
		}
	}
}
