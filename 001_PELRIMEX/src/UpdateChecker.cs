using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

internal sealed class UpdateChecker : BackgroundPoller {

	private bool showNoUpdateMessages;

	public UpdateChecker(bool showsorrynomessages) {
		Startup.UpdateGate.SetOwner(false);
		showNoUpdateMessages = showsorrynomessages;
	}

	protected override void DoWork(object param) {
		bool flag = false;
		bool flag2 = false;
		AppVersion left;
		string responseUri = string.Empty;
		string messages = ResourceStrings.ResolveString(53105098);
		try {
			using (WebResponse response = WebRequest.Create(ResourceStrings.ResolveString(53105044)).GetResponse()) {
				StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.Unicode);
				try {
					left = new AppVersion(streamReader.ReadLine());
					if (flag = (left > new AppVersion(Application.ProductVersion))) {
						responseUri = streamReader.ReadLine();
						messages = streamReader.ReadToEnd();
					}
				}
				finally {
					streamReader.Dispose();
				}
			}
			if (flag) {
				string text = Path.GetTempPath() + Startup.Separator + ResourceStrings.ResolveString(53104734) + left + ResourceStrings.ResolveString(53104746);
				try {
					File.Delete(text);
				}
				catch {
				}
				using (WebClient webClient = new WebClient()) {
					webClient.DownloadFile(responseUri, text);
				}
				TextViewerForm val = new TextViewerForm(ResourceStrings.ResolveString(53104767) + left + Environment.NewLine + Environment.NewLine + messages, true);
				try {
					DialogResult dialogResult = val.ShowDialog();
					switch (dialogResult) {
						case DialogResult.OK:
							System.Diagnostics.Process.Start(text, ResourceStrings.ResolveString(53104703));
							flag2 = true;
							break;
						case DialogResult.Yes:
							BrowserLauncher.OpenUrl(ResourceStrings.ResolveString(53104651), true);
							break;
					}
				}
				finally {
					val.Dispose();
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
		catch (Exception ex2) {
			ShowMessage(Application.ProductName + ResourceStrings.ResolveString(53104845) + ex2.Message);
		}
		Startup.UpdateGate.Dispose();
		if (flag2) {
			Application.Exit();
		}
	}

	private void ShowMessage(string messages) {
		TextViewerForm val = new TextViewerForm(messages, false);
		try {
			if (val.ShowDialog() != DialogResult.Yes) {
				return;
			}
			BrowserLauncher.OpenUrl(ResourceStrings.ResolveString(53104822), true);
		}
		finally {
			val.Dispose();
		}
	}
}
