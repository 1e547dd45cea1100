/*
 * Holds a trimmed name, its formatted form and an optional alias Sire, all set once in the
 * constructor and only read afterwards.
 */
using System;

namespace MIROLIX.Common.Types
{
	public class Sire
	{
		private string rawName;
		private string formattedName;
		private Sire alias;

		public Sire(string name, string aliasName) : this(name, aliasName, Person.NameFormat.MixedCase)
		{
		}

		public Sire(string name, string aliasName, Person.NameFormat nameFormat)
		{
			this.rawName = name.Trim();
			if (aliasName != null)
			{
				if (aliasName.Length > 0)
				{
					// The alias is built with mixed case and has no alias of its own; a null or
					// empty aliasName leaves Alias null.
					this.alias = new Sire(aliasName);
				}
			}
			// An empty trimmed name leaves FormattedName null.
			if (this.rawName.Length > 0)
			{
				// Mixed case keeps the trimmed text unchanged.
				if (nameFormat == Person.NameFormat.MixedCase)
				{
					this.formattedName = this.rawName;
					return;
				}
				this.formattedName = Person.FormatName(this.rawName, false, true);
			}
		}
		public Sire(string name) : this(name, null)
		{
		}
		public string RawName
		{
			get
			{
				return this.rawName;
			}
		}
		public string FormattedName
		{
			get
			{
				return this.formattedName;
			}
		}
		public Sire Alias
		{
			get
			{
				return this.alias;
			}
		}
	}
}
