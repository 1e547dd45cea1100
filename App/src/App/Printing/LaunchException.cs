using System;

namespace App.Printing
{
	/// <summary>
	/// Exception which is thrown if the application failed to start.
	/// </summary>
	internal class LaunchException : FaultBase
	{
		/// <summary>
		/// Creates a new exception.
		/// </summary>
		/// <param name="message">The message describing the error.</param>
		public LaunchException(string message)
			: base("LaunchException", message, true, false)
		{
		}
	}
}
