using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using App.Printing;
using MIROLIX.Common.Types;
using Xunit;

namespace Tests
{
	public class AutomaticScratchesTests
	{
		static readonly string Entries = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "entries");

		/// <summary>
		/// Shows the form as MainForm does, on the loaded races, with an entries file for AQU on
		/// the races' day; the steps run once the form has fetched the entries.
		/// </summary>
		static RaceSelectionForm Show(Race[] loaded, string entries, Action<RaceSelectionForm> steps)
		{
			Directory.CreateDirectory(Entries);
			// The form finds the file only by track AQU and the loaded races' day.
			var file = Path.Combine(Entries, "AQU20260102.txt");
			File.WriteAllText(file, entries);
			var races = new RaceCollection();
			foreach(var race in loaded) {
				races.Add(race);
			}
			var form = new RaceSelectionForm();
			form.Races = races;
			ExceptionDispatchInfo error = null;
			// The timer polls every 50 ms until btnOk is enabled, the sign that the entries were
			// fetched.
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				if(!Views.Field<Button>(form, "btnOk").Enabled) return;
				// Stops first so the steps run once, even when they outlast a tick.
				timer.Stop();
				try { steps(form); }
				catch(Exception e) { error = ExceptionDispatchInfo.Capture(e); form.Close(); }
			};
			form.Shown += delegate { timer.Start(); };
			try {
				form.ShowDialog();
			}
			finally {
				timer.Dispose();
				// Deleted even when the dialog throws, so a later test never reads a stale entries
				// file.
				File.Delete(file);
			}
			if(error != null) error.Throw();
			return form;
		}

		static string[] Rows(RaceSelectionForm form)
		{
			return Views.Field<ListView>(form, "lvList").Items.Cast<ListViewItem>()
				.Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
		}

		static string[] Scratched(Race[] races)
		{
			return races.SelectMany(r => r.Horses.Cast<Horse>()).Where(h => h.IsScratched).Select(h => h.Name).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void TheDaysEntriesMarkTheirHorsesScratchedAndTheExportFlagsThem()
		{
			using(var world = new DataUtilityWorld()) {
				var controller = RaceFileTests.Controller(world);
				controller.CreateRowFactory = () => new RowFactory();
				var loaded = RaceFileTests.Load(controller).Races;
				string[] rows = null;
				var form = Show(loaded, "1 Quick Study\n2 Iron Gate\n", f => {
					rows = Rows(f);
					Views.Field<Button>(f, "btnOk").PerformClick();
				});
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Equal(3, rows.Length);
				Assert.EndsWith("|1|Quick Study", rows[0]);
				Assert.EndsWith("|2|Iron Gate", rows[1]);
				Assert.EndsWith("||This track was not found in the database.", rows[2]);
				// Late Entry is already scratched in the loaded file, as the next test shows. The
				// entries file marks only the other two.
				Assert.Equal(new[] { "Iron Gate", "Late Entry", "Quick Study" }, Scratched(loaded));
				Assert.Equal(new[] { "AQU:01/02/2026:01", "AQU:01/02/2026:02" }, form.SelectedRaces.Cast<Race>().Select(r => r.GetKey()));

				controller.Export(Directory.GetFiles(world.DataDir), null);
				var pill = File.ReadAllLines(Path.Combine(world.ExportDir, "pill_AQU_20260102.dat")).Select(l => l.Split('|'));
				// Field 8 holds "1" for a scratched runner and field 4 holds the name. The lines
				// keep the file's order.
				Assert.Equal(new[] { "Quick Study", "Late Entry", "Iron Gate" }, pill.Where(l => l[8] == "1").Select(l => l[4]));
			}
		}

		[Fact]
		public void UnknownEntriesAndCancelMarkNothing()
		{
			using(var world = new DataUtilityWorld()) {
				var loaded = RaceFileTests.Load(RaceFileTests.Controller(world)).Races;
				string[] rows = null;
				var form = Show(loaded, "1 Nobody Here\n7 Bold Runner\n", f => {
					rows = Rows(f);
					Views.Field<Button>(f, "btnOk").PerformClick();
				});
				// Compared from the first "|", so the leading column is ignored. An unknown horse
				// is still listed.
				Assert.Equal(new[] { "|1|Nobody Here" }, rows.Take(1).Select(r => r.Substring(r.IndexOf('|'))));
				Assert.Equal(2, rows.Length);
				// When the entries match no loaded horse, no race is selected.
				Assert.Empty(form.SelectedRaces.Cast<Race>());
				Assert.Equal(new[] { "Late Entry" }, Scratched(loaded));

				// The same loaded races are reused, so Cancel must leave the earlier marks as they
				// were.
				form = Show(loaded, "1 Quick Study\n", f => Views.Field<Button>(f, "btnCancel").PerformClick());
				Assert.Equal(DialogResult.Cancel, form.DialogResult);
				Assert.Equal(new[] { "Late Entry" }, Scratched(loaded));
			}
		}
	}
}
