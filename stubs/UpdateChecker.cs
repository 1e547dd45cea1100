// Stand-in for the maker's update library and its server, which can't be had. The update notice
// is a text file on this machine, named by the appSettings entry "UpdateNotice" of the program's
// .config (a path relative to the program's folder, or a full one):
//   product: <product name>
//   version: <newest version>
//   address: <where the update is>
//   <a blank line, then the notes>
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MIROLIX.UDF
{
	public class UpdateRequest
	{
		public string ProductName { get; set; }

		public Version CurrentVersion { get; set; }

		public string InstallationPath { get; set; }
	}

	public class UpdateInfo
	{
		public string ProductName { get; set; }

		public Version Version { get; set; }

		public string Address { get; set; }

		public string Notes { get; set; }
	}

	public class UpdateChecker
	{
		/// <summary>
		/// The notice when it names a newer version of the requested product; else null, also when
		/// no notice can be read.
		/// </summary>
		public UpdateInfo CheckForUpdateServerMessage(UpdateRequest request)
		{
			string location = ConfigurationManager.AppSettings["UpdateNotice"];
			if (string.IsNullOrEmpty(location))
				return null;
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, location);
			if (!File.Exists(path))
				return null;

			var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			string[] lines = File.ReadAllLines(path);
			int line = 0;
			for (; line < lines.Length && lines[line].Trim().Length > 0; line++)
			{
				int colon = lines[line].IndexOf(':');
				if (colon > 0)
					fields[lines[line].Substring(0, colon).Trim()] = lines[line].Substring(colon + 1).Trim();
			}
			string product, version, address;
			Version newest;
			if (!fields.TryGetValue("product", out product) || !fields.TryGetValue("version", out version)
				|| !Version.TryParse(version, out newest))
				return null;
			if (!string.Equals(product, request.ProductName.Trim(), StringComparison.OrdinalIgnoreCase) || newest <= request.CurrentVersion)
				return null;
			fields.TryGetValue("address", out address);
			return new UpdateInfo
			{
				ProductName = product,
				Version = newest,
				Address = address,
				Notes = string.Join(Environment.NewLine, lines, Math.Min(line + 1, lines.Length), Math.Max(0, lines.Length - line - 1)),
			};
		}
	}

	/// <summary>
	/// Shows an update notice: product and version, the notes and where to get it.
	/// </summary>
	public class UpdateAvailableDialog : Form
	{
		readonly Label titleLabel = new Label { Location = new Point(12, 12), Size = new Size(360, 20) };
		readonly TextBox notesTextBox = new TextBox { Location = new Point(12, 38), Size = new Size(360, 120), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
		readonly LinkLabel addressLinkLabel = new LinkLabel { Location = new Point(12, 166), Size = new Size(360, 20) };
		readonly Button okButton = new Button { Location = new Point(297, 194), Size = new Size(75, 23), Text = "OK", DialogResult = DialogResult.OK };
		UpdateInfo softwareUpdate;

		public UpdateAvailableDialog()
		{
			Text = "Update Available";
			ClientSize = new Size(384, 229);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AcceptButton = CancelButton = okButton;
			addressLinkLabel.LinkClicked += delegate { System.Diagnostics.Process.Start(softwareUpdate.Address); };
			Controls.AddRange(new Control[] { titleLabel, notesTextBox, addressLinkLabel, okButton });
		}

		public UpdateInfo SoftwareUpdate
		{
			get { return softwareUpdate; }
			set
			{
				softwareUpdate = value;
				titleLabel.Text = string.Format("{0} {1} is available.", value.ProductName, value.Version);
				notesTextBox.Text = value.Notes;
				addressLinkLabel.Text = value.Address;
			}
		}
	}
}
