/*
 * Runs the past-performance download dialog and the catalog, download and update code against a
 * local server and temporary folders. DownloadWorld builds a temporary tree and copies the sample
 * race files into its served folder. It starts a DownloadServer.Server on a free loopback port,
 * points the DownloadServer setting at that port, and keeps the stored credential bytes so Dispose
 * can write them back. Run shows a dialog modally and polls the open forms with a 50 ms timer, so
 * a test can answer the login form and close message boxes while the modal loop runs. Each test
 * creates its world in a using block, so the setting, registry value and folders are reset even
 * when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using App.Printing;
using Microsoft.Win32;
using MIROLIX.UDF;
using Xunit;
using Race2 = App.Printing.TrackCatalog.RemoteTrack;
using Settings = MIROLIX.ElteBex.Properties.Settings;

namespace Tests
{
	/// <summary>
	/// The download server stand-in on a free localhost port, serving the sample race files (SA
	/// featured) to one login; the program's setting points at it, and the key the credential
	/// store reads starts empty and is put back afterwards.
	/// </summary>
	public sealed class DownloadWorld : IDisposable
	{
		public const string User = "ann", Pin = "1234";
		/// <summary>
		/// Named with a fresh GUID, so every world gets its own tree; Dispose deletes it
		/// recursively, served and target folders included.
		/// </summary>
		public readonly string Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dl-" + Guid.NewGuid().ToString("N"))).FullName;
		public readonly DirectoryInfo Target;
		public readonly string Served;
		readonly DownloadServer.Server server;
		/// <summary>
		/// Null when the value is missing or is not a byte array; Dispose then writes an empty
		/// array instead.
		/// </summary>
		readonly byte[] oldCredentials;
		const string CredentialKey = "Software\\Dart\\DART Timing Professional";

		public DownloadWorld()
		{
			Served = Directory.CreateDirectory(Path.Combine(Root, "served")).FullName;
			Target = Directory.CreateDirectory(Path.Combine(Root, "target"));
			foreach(var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples"))) {
				File.Copy(file, Path.Combine(Served, Path.GetFileName(file)));
			}
			int port = FreePort();
			// The server gets the served folder, the single login and "SA" as its featured list;
			// TickedTrackDownloadsIntoTheFolder expects exactly the second listed track to carry
			// "(featured)".
			server = new DownloadServer.Server(port, Served, User, Pin, new[] { "SA" });
			server.Start();
			// The same port number goes into the setting, so TrackCatalog and the dialog talk to
			// this server.
			Settings.Default["DownloadServer"] = "localhost:" + port;
			using(var key = Registry.CurrentUser.CreateSubKey(CredentialKey)) {
				// Read before ClearCredentials runs, so Dispose can write back the value that was
				// there before the test.
				oldCredentials = key.GetValue("UniqueFingerprint") as byte[];
			}
			// With no saved login, Dialog leaves Credential null unless a test sets it.
			CredentialStore.ClearCredentials();
		}

		public static int FreePort()
		{
			// Port 0 lets the OS choose a free port; LocalEndpoint gives that choice after Start,
			// and Stop releases it for the caller to bind.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void Dispose()
		{
			server.Stop();
			// Removes any login a test saved, for example through LogIn's save checkbox, before
			// the earlier bytes go back.
			CredentialStore.ClearCredentials();
			using(var key = Registry.CurrentUser.CreateSubKey(CredentialKey)) {
				key.SetValue("UniqueFingerprint", oldCredentials ?? new byte[0]);
			}
			// The setting is set to this fixed host, not to whatever value it held before the
			// world was made.
			Settings.Default["DownloadServer"] = "dailydriver.example";
			Directory.Delete(Root, true);
		}
	}

	public class DownloadTests
	{
		/// <summary>
		/// Every sample file name carries this day in yyMMdd form; tests use the following day when
		/// they need a date with no files.
		/// </summary>
		static readonly DateTime Day = new DateTime(2026, 1, 2);

		/// <summary>
		/// Shows a dialog modally and runs the steps once it is up; each other form that opens
		/// meanwhile (the login form, a message box) is handed to the answer, or closed, and its
		/// caption recorded.
		/// </summary>
		internal static List<string> Run(Form dialog, Action steps, Action<Form> answer = null)
		{
			var seen = new List<string>();
			// A form stays in OpenForms across several ticks, so this set makes sure each form is
			// handled and recorded only once.
			var handled = new HashSet<Form>();
			ExceptionDispatchInfo error = null;
			// This is the Windows Forms timer, so its ticks run on the UI thread inside
			// ShowDialog's modal loop and can touch the forms directly.
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				// ToArray takes a snapshot, because closing a form during the loop changes
				// Application.OpenForms.
				foreach(var form in Application.OpenForms.Cast<Form>().Where(f => f != dialog && f.Visible && !handled.Contains(f)).ToArray()) {
					handled.Add(form);
					seen.Add(form.Text);
					// Only a LoginForm goes to answer; any other form, such as a message box, is
					// closed so the modal loop can go on.
					try { if(answer != null && form is LoginForm) answer(form); else form.Close(); }
					catch(Exception e) { error = error ?? ExceptionDispatchInfo.Capture(e); form.Close(); }
				}
			};
			timer.Start();
			// Steps run from Shown, once the dialog is visible and has loaded its track list; the
			// dialog is closed even after a failure, so ShowDialog returns.
			dialog.Shown += delegate {
				try { steps(); }
				catch(Exception e) { error = ExceptionDispatchInfo.Capture(e); }
				dialog.Close();
			};
			dialog.ShowDialog();
			timer.Dispose();
			// ExceptionDispatchInfo rethrows with the original stack trace. An error in the steps
			// replaces any error already captured from a tick.
			if(error != null) error.Throw();
			return seen;
		}

		/// <summary>The dialog as MainForm makes it: the date, the archive folder and the saved login if there is one.</summary>
		static DownloadPastPerformancesDialog Dialog(DownloadWorld world, DateTime date)
		{
			var dialog = new DownloadPastPerformancesDialog { Date = date, TargetDirectory = world.Target };
			// Credential is set only when the store holds a login; otherwise it stays null.
			if(CredentialStore.HasCredentials) {
				dialog.Credential = new NetworkCredential(CredentialStore.UserName, CredentialStore.Password);
			}
			return dialog;
		}

		static CheckedListBox Tracks(DownloadPastPerformancesDialog dialog)
		{
			return Views.Field<CheckedListBox>(dialog, "tracksListBox");
		}

		static void Download(DownloadPastPerformancesDialog dialog, int index)
		{
			// The index follows the listing order: 0 is AQU and 1 is the featured SA track.
			Tracks(dialog).SetItemChecked(index, true);
			Views.Field<Button>(dialog, "downloadButton").PerformClick();
		}

		static void LogIn(Form form, string pin)
		{
			Views.Field<TextBox>(form, "userNameTextBox").Text = DownloadWorld.User;
			Views.Field<MaskedTextBox>(form, "pinTextBox").Text = pin;
			// Ticking save stores the login, which the refused-login test then reads back and
			// reuses.
			Views.Field<CheckBox>(form, "saveCredentialsCheckBox").Checked = true;
			Views.Field<Button>(form, "postButton").PerformClick();
		}

		[Fact]
		public void TickedTrackDownloadsIntoTheFolder()
		{
			using(var world = new DownloadWorld()) {
				var dialog = Dialog(world, Day);
				// Setting the right login up front means no login form should open, which the
				// Assert.Empty check below confirms.
				dialog.Credential = new NetworkCredential(DownloadWorld.User, DownloadWorld.Pin);
				string[] listed = null;
				var seen = Run(dialog, () => {
					// The items are read while the dialog is up, after its own load has listed the
					// day's tracks.
					listed = Tracks(dialog).Items.Cast<string>().ToArray();
					Download(dialog, 0);
					Assert.Equal(DialogResult.OK, dialog.DialogResult);
				});
				Assert.Empty(seen);
				Assert.Equal(2, listed.Length);
				Assert.DoesNotContain("featured", listed[0]);
				Assert.Contains("(featured)", listed[1]);
				Assert.Equal(new[] { "AQU" }, dialog.Results.Select(r => r.Track.Abbreviation));
				// The downloaded file must match the served one byte for byte, and the
				// Assert.Single check below shows that only the ticked track was fetched.
				Assert.Equal(File.ReadAllBytes(Path.Combine(world.Served, "VAQU260102.PTD2")), File.ReadAllBytes(Path.Combine(world.Target.FullName, "VAQU260102.PTD2")));
				Assert.Single(world.Target.GetFiles());
			}
		}

		[Fact]
		public void ARefusedLoginAsksAgainAndTheSavedOneIsUsedNextTime()
		{
			using(var world = new DownloadWorld()) {
				var dialog = Dialog(world, Day);
				// The server refuses this PIN, so the dialog opens the login form, and the answer
				// fills it in with the right PIN.
				dialog.Credential = new NetworkCredential(DownloadWorld.User, "wrong");
				var seen = Run(dialog, () => Download(dialog, 1), form => LogIn(form, DownloadWorld.Pin));
				Assert.Single(seen);
				Assert.Equal(new[] { "SA" }, dialog.Results.Select(r => r.Track.Abbreviation));
				Assert.True(CredentialStore.HasCredentials);
				Assert.Equal(DownloadWorld.Pin, CredentialStore.Password);
				// a saved login comes back as it was typed, letters outside ASCII too
				CredentialStore.SaveCredentials(DownloadWorld.User, "pïn" + DownloadWorld.Pin);
				// Re-running CredentialStore's type initializer means the password below is read
				// after the store's static setup has run again.
				typeof(CredentialStore).TypeInitializer.Invoke(null, null);
				Assert.Equal("pïn" + DownloadWorld.Pin, CredentialStore.Password);
				// Puts the plain PIN back for the second download.
				CredentialStore.SaveCredentials(DownloadWorld.User, DownloadWorld.Pin);

				// Removing the file means its return can only come from the second download.
				File.Delete(Path.Combine(world.Target.FullName, "VSA_260102.PTD2"));
				// A new Dialog picks up the saved login, so no form should open this time.
				dialog = Dialog(world, Day);
				seen = Run(dialog, () => Download(dialog, 1));
				Assert.Empty(seen);
				Assert.True(File.Exists(Path.Combine(world.Target.FullName, "VSA_260102.PTD2")));
			}
		}

		[Fact]
		public void AnEmptyDateListsNothingAndAMissingServerIsReported()
		{
			using(var world = new DownloadWorld()) {
				// No sample file is named for the following day, so the list is empty and a click
				// on download fetches nothing.
				var dialog = Dialog(world, Day.AddDays(1));
				dialog.Credential = new NetworkCredential(DownloadWorld.User, DownloadWorld.Pin);
				var seen = Run(dialog, () => {
					Assert.Equal(0, Tracks(dialog).Items.Count);
					Views.Field<Button>(dialog, "downloadButton").PerformClick();
				});
				Assert.Empty(seen);
				Assert.Empty(dialog.Results);
				Assert.Empty(world.Target.GetFiles());

				// A port that was just freed has no listener, so the catalog cannot reach a
				// server.
				Settings.Default["DownloadServer"] = "localhost:" + DownloadWorld.FreePort();
				Assert.Throws<TrackDownloadException>(() => new TrackCatalog().GetRemoteTracksForDate(Day));
				dialog = Dialog(world, Day);
				seen = Run(dialog, () => Assert.Equal(0, Tracks(dialog).Items.Count));
				// The dialog reports that failure in a message box, which Run closes and records
				// by its caption.
				Assert.Equal(new[] { "Download Failed" }, seen);
			}
		}

		[Fact]
		public void ANewerVersionInTheNoticeIsOfferedAndTheSameIsNot()
		{
			var notice = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update-notice.txt");
			var request = new UpdateRequest { ProductName = "ElteBex", CurrentVersion = new Version(1, 0, 0, 0), InstallationPath = AppDomain.CurrentDomain.BaseDirectory };
			try {
				// The notice holds product, version and address lines, then a blank line and the
				// text that the dialog shows.
				File.WriteAllText(notice, "product: ElteBex\nversion: 1.2.0.0\naddress: http://localhost/update\n\nFaster printing.\n");
				var update = new UpdateChecker().CheckForUpdateServerMessage(request);
				Assert.Equal(new Version(1, 2, 0, 0), update.Version);
				var dialog = new UpdateAvailableDialog { SoftwareUpdate = update };
				Run(dialog, () => Assert.Contains(dialog.Controls.OfType<TextBox>(), t => t.Text == "Faster printing."));

				File.WriteAllText(notice, "product: ElteBex\nversion: 1.0.0.0\n");
				// A notice whose version equals CurrentVersion yields no update.
				Assert.Null(new UpdateChecker().CheckForUpdateServerMessage(request));
			}
			finally {
				// Deleted in finally, so the notice left in the base directory cannot affect later
				// runs.
				File.Delete(notice);
			}
		}

		/// <summary>Serves one page to every request.</summary>
		static void WithPage(string page, Action run)
		{
			int port = DownloadWorld.FreePort();
			var listener = new HttpListener();
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Start();
			// Only one BeginGetContext is posted; its callback writes the page as ASCII bytes and
			// closes the response.
			listener.BeginGetContext(result => {
				var context = listener.EndGetContext(result);
				var body = Encoding.ASCII.GetBytes(page);
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}, null);
			Settings.Default["DownloadServer"] = "localhost:" + port;
			// The finally block closes the listener and sets the setting to the fixed host, even
			// when the check throws.
			try { run(); }
			finally {
				listener.Close();
				Settings.Default["DownloadServer"] = "dailydriver.example";
			}
		}

		[Fact]
		public void TheListingsRowsAreChecked()
		{
			// A listing row like this one makes GetRemoteTracksForDate throw ContentException.
			WithPage("<tr><td><a href=\"http://x/VAQU260102.PTD2\">Click here to download AQU</a></td></tr>\n",
				() => Assert.Throws<ContentException>(() => new TrackCatalog().GetRemoteTracksForDate(Day)));
			// For this page text, the catalog returns null instead of a list.
			WithPage("Directory Listing Denied", () => Assert.Null(new TrackCatalog().GetRemoteTracksForDate(Day)));
		}

		[Fact]
		public void AWrongPasswordIsAnInvalidLogin()
		{
			using(var world = new DownloadWorld()) {
				// The first listed track is AQU; downloading it with a refused PIN throws
				// InvalidLoginException and must leave the target folder empty.
				Race2 track = new TrackCatalog().GetRemoteTracksForDate(Day)[0];
				Assert.Throws<InvalidLoginException>(() => track.Download(DownloadWorld.User, "wrong", world.Target.FullName));
				Assert.Empty(world.Target.GetFiles());
			}
		}
	}
}
