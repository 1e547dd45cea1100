/*
 * Holds the horse view display settings. The constructor loads every field from a per-user
 * registry key and throws if that key is missing. Save writes the same values back to that key,
 * then serializes the whole object into a user- and assembly-scoped isolated storage file. In the
 * registry, booleans are stored as 1 or 0 and enums as their int values.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using App.Printing;

namespace MIROLIX.Common.Controls {
	#region Classes
	/// <summary>
	/// BinaryFormatter in Save requires this attribute; without it Serialize throws.
	/// </summary>
	[Serializable]
	internal class HorseViewSettings {
		/// <summary>
		/// The constructor assigns all of these fields, so a registry value that is absent falls
		/// back to the default passed to GetValue, not to these initializers.
		/// </summary>
		private DisplayOrder m_displayOrder;
		private WorkoutDisplayMode m_workoutDisplayMode = WorkoutDisplayMode.Embedded;

		private bool m_hideExtraCommentLine = false;
		private bool m_showCompanyLine = true;
		private bool m_showMLOdds = true;

		private TimesMode m_timesMode = TimesMode.Fifths;
		private RatingsMode m_ratingsMode = RatingsMode.RaceTimes;

		private int m_numWorkoutsVisible = 999;
		private int m_layoff = 30;
		private int m_longLayoff = 365;
		private int m_breedingDataLocation = 1;

		public HorseViewSettings() {
			IsolatedStorageFile isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
			RegistryKey reg = Registry.CurrentUser.OpenSubKey(StringTable.Get(20978));
			if (reg == null) {
				// Nothing is read when the key cannot be opened, so construction fails instead of
				// silently keeping defaults.
				throw new RegistryDataException("Unable to open registry key", true);
			}

			// Each value is cast straight to int, so a value stored under another registry type
			// throws InvalidCastException.
			this.m_layoff = (int)reg.GetValue(StringTable.Get(52024), 30);
			this.m_longLayoff = (int)reg.GetValue(StringTable.Get(52037), 365);
			// Any nonzero stored value counts as true.
			this.m_showMLOdds = (int)reg.GetValue(StringTable.Get(52058), 1) != 0;
			this.m_showCompanyLine = (int)reg.GetValue(StringTable.Get(52079), 1) != 0;
			this.m_timesMode = (TimesMode)(int)reg.GetValue(StringTable.Get(52110), 1);
			this.m_ratingsMode = (RatingsMode)(int)reg.GetValue(StringTable.Get(52143), 1);
			this.m_numWorkoutsVisible = (int)reg.GetValue(StringTable.Get(52180), 999);
			this.m_displayOrder = (DisplayOrder)(int)reg.GetValue(StringTable.Get(52211), 0);
			this.m_workoutDisplayMode = (WorkoutDisplayMode)(int)reg.GetValue(StringTable.Get(52246), 0);
			this.m_breedingDataLocation = (int)reg.GetValue(StringTable.Get(52283), 0);
			this.m_hideExtraCommentLine = (int)reg.GetValue(StringTable.Get(52324), 0) != 0;

			reg.Close();
		}

		public void Save() {
			// The key is opened writable here; if it is missing, the registry step is skipped and
			// the isolated storage copy is still written.
			RegistryKey reg = Registry.CurrentUser.OpenSubKey(StringTable.Get(20978), true);
			if (reg != null) {
				reg.SetValue(StringTable.Get(52024), this.m_layoff);
				reg.SetValue(StringTable.Get(52037), this.m_longLayoff);
				reg.SetValue(StringTable.Get(52058), this.m_showMLOdds ? 1 : 0);
				reg.SetValue(StringTable.Get(52079), this.m_showCompanyLine ? 1 : 0);
				reg.SetValue(StringTable.Get(52110), (int)this.m_timesMode);
				reg.SetValue(StringTable.Get(52143), (int)this.m_ratingsMode);
				reg.SetValue(StringTable.Get(52180), this.m_numWorkoutsVisible);
				reg.SetValue(StringTable.Get(52211), (int)this.m_displayOrder);
				reg.SetValue(StringTable.Get(52246), (int)this.m_workoutDisplayMode);
				reg.SetValue(StringTable.Get(52283), this.m_breedingDataLocation);
				reg.SetValue(StringTable.Get(52324), this.m_hideExtraCommentLine ? 1 : 0);
				reg.Close();
			}

			IsolatedStorageFile isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
			// The file name comes from the string table, and the file is created if it does not
			// exist yet.
			IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(StringTable.Get(52365), FileMode.OpenOrCreate, isoFile);

			BinaryFormatter binF = new BinaryFormatter();
			binF.Serialize(isoStream, this);

			//Close the stream out
			isoStream.Close();
			// The stream is closed before its store, so the data is flushed while the store is
			// still open.
			isoFile.Close();
		}

		public bool ShowCompanyLine {
			get { return m_showCompanyLine; }
			set { m_showCompanyLine = value; }
		}

		public bool ShowMLOdds {
			get { return m_showMLOdds; }
			set { m_showMLOdds = value; }
		}

		public TimesMode TimesDisplayMode {
			get { return m_timesMode; }
			set { m_timesMode = value; }
		}

		public RatingsMode RatingsDisplayMode {
			get { return m_ratingsMode; }
			set { m_ratingsMode = value; }
		}

		public bool HideExtraCommentLine {
			get { return m_hideExtraCommentLine; }
			set { m_hideExtraCommentLine = value; }
		}
		public int BreedingDataLocation {
			get { return m_breedingDataLocation; }
			set { m_breedingDataLocation = value; }
		}
		/// <summary>
		/// Returns 999 when the registry holds no value, so the workout count is effectively
		/// unlimited.
		/// </summary>
		public int WorkoutsVisible {
			get { return m_numWorkoutsVisible; }
			set { m_numWorkoutsVisible = value; }
		}

		public WorkoutDisplayMode WorkoutDisplayMode {
			get { return m_workoutDisplayMode; }
			set { m_workoutDisplayMode = value; }
		}

		public int Layoff {
			get { return m_layoff; }
			set { m_layoff = value; }
		}
		public int LongLayoff {
			get { return m_longLayoff; }
			set { m_longLayoff = value; }
		}

		public DisplayOrder HorseDisplayOrder {
			get { return m_displayOrder; }
			set { m_displayOrder = value; }
		}
	}
	#endregion
}
