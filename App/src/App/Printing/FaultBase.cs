using System;
using System.Windows.Forms;

namespace App.Printing
{
	/// <summary>
	/// Base of the program's own errors: a caption and message for the user, whether they are
	/// shown at all, and whether the program can go on after them.
	/// </summary>
	public class FaultBase : Exception
	{
		private string caption;
		private bool showToUser;
		private bool recoverable;

		public FaultBase(string caption, string message, bool showToUser, bool recoverable)
			: this(caption, message, showToUser, recoverable, null)
		{
		}

		public FaultBase(string caption, string message, bool showToUser, bool recoverable, Exception innerException)
			: base(message, innerException)
		{
			this.caption = caption;
			this.showToUser = showToUser;
			this.recoverable = recoverable;
		}

		public bool IsRecoverable
		{
			get { return recoverable; }
		}

		/// <summary>
		/// Shows the caption and message, as a warning when the program can go on and as an error
		/// when it can't.
		/// </summary>
		public void Report()
		{
			if (showToUser)
			{
				MessageBox.Show(Message, caption, MessageBoxButtons.OK, recoverable ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
			}
		}
	}

	/// <summary>
	/// A failure to load settings, data or a file the program needs.
	/// </summary>
	public class ConfigurationLoadException : FaultBase
	{
		public ConfigurationLoadException(string caption, string message, bool showToUser, bool recoverable)
			: base(caption, message, showToUser, recoverable)
		{
		}

		public ConfigurationLoadException(string caption, string message, bool showToUser, bool recoverable, Exception innerException)
			: base(caption, message, showToUser, recoverable, innerException)
		{
		}

		public void ShowMessage()
		{
			Report();
		}
	}

	/// <summary>
	/// A registry key or value the program needs is missing or wrong.
	/// </summary>
	public class RegistryDataException : ConfigurationLoadException
	{
		public RegistryDataException(string message, bool recoverable)
			: base("Registry Error", message, true, recoverable)
		{
		}
	}

	/// <summary>
	/// A downloaded file could not be written.
	/// </summary>
	public class FileWriteException : FaultBase
	{
		public FileWriteException(string path)
			: base("File Write Error", "Unable to write " + path, true, true)
		{
		}
	}

	/// <summary>
	/// A step counter shown to the user while the program works.
	/// </summary>
	public interface IOrderedItem
	{
		void Reorder();
		int SortKey { get; set; }
		int GroupKey { get; set; }
	}

	/// <summary>
	/// A cached value that stops being valid after a while.
	/// </summary>
	public interface IExpirable
	{
		bool IsExpired { get; }
	}
}
