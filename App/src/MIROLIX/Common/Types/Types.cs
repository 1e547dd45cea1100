/*
 * Holds two report types. CompanyLine keeps three parallel arrays of names, codes and lengths and
 * turns the first three into entries; a higher font-size level shortens the names more so they
 * fit. The entries can then be measured against a print context. Currency wraps a decimal, prints
 * it as whole dollars and compares against other amounts.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using App.Printing;

namespace MIROLIX.Common.Types
{
	#region Company Line
	public class CompanyLine
	{
		private string[] _names;
		private short[] _programNumbers;
		private BeatenLengths[] _lengths;

		public CompanyLine(string[] names, short[] programNumbers, BeatenLengths[] lengths)
		{
			_names = names;
			_programNumbers = programNumbers;
			_lengths = lengths;
		}
		public string[] Names{get{return _names;}}
		public short[] Codes{get{return _programNumbers;}}
		public BeatenLengths[] Lengths{get{return _lengths;}}

		internal CompanyLineEntry[] GetEntries()
		{
			return GetEntries(0);
		}
		/// <summary>
		/// Each level keeps the earlier steps: 0 only strips bracketed numbers, 1 also removes
		/// capital S, 2 also drops "The "/"THE ", and 3 or more also removes fontSize-2 lowercase
		/// vowels from the end. At level 4, "Bold Runner" loses 'e' then 'u' and becomes "Bold
		/// Rnnr".
		/// </summary>
		internal CompanyLineEntry[] GetEntries(int fontSize)
		{
			// first, get rid of the (x) lines
			string[] strippedNames = new string[] {_names[0], _names[1], _names[2]};
			// Removes every bracketed run of one to five digits with an optional leading space, so
			// "Dancer (12)" becomes "Dancer".
			strippedNames[0] = Regex.Replace(_names[0], @" ?\([0-9]?[0-9]?[0-9]?[0-9]?[0-9]\)",string.Empty);
			strippedNames[1] = Regex.Replace(_names[1], @" ?\([0-9]?[0-9]?[0-9]?[0-9]?[0-9]\)",string.Empty);
			strippedNames[2] = Regex.Replace(_names[2], @" ?\([0-9]?[0-9]?[0-9]?[0-9]?[0-9]\)",string.Empty);

			// next, as fontSize gets larger, try to fit it in the space
			if(fontSize >= 1)
			{
				// take out the S.
				strippedNames[0] = strippedNames[0].Replace("S", "");
				strippedNames[1] = strippedNames[1].Replace("S", "");
				strippedNames[2] = strippedNames[2].Replace("S", "");
			}
			if(fontSize >= 2)
			{
				// take out 'the'
				strippedNames[0] = strippedNames[0].Replace("The ", "").Replace("THE ", "");
				strippedNames[1] = strippedNames[1].Replace("The ", "").Replace("THE ", "");
				strippedNames[2] = strippedNames[2].Replace("The ", "").Replace("THE ", "");
			}
			if(fontSize >= 3)
			{
				char[] vowels = new char[] {'a','e','i','o','u'};
				for(int i=0; i<strippedNames.Length; i++)
				{
					int vowelPosition = strippedNames[i].LastIndexOfAny(vowels);
					// The loop stops early once no lowercase vowel is left. Uppercase vowels are
					// never removed.
					for(int j=0;j<fontSize - 2 && j < strippedNames[i].Length && vowelPosition != -1; j++)
					{
						strippedNames[i] = strippedNames[i].Remove(vowelPosition, 1);
						vowelPosition = strippedNames[i].LastIndexOfAny(vowels);
					}
				}
			}

			// Only the first three finishers are used; _programNumbers and _lengths also need at least
			// three entries.
			return new CompanyLineEntry[] 
				   {new CompanyLineEntry(strippedNames[0], _programNumbers[0].ToString(), _lengths[0].ToString()),
				   new CompanyLineEntry(strippedNames[1], _programNumbers[1].ToString(), _lengths[1].ToString()),
				   new CompanyLineEntry(strippedNames[2], _programNumbers[2].ToString(), _lengths[2].ToString())};
		}

		public class CompanyLineEntry
		{
			private string _name = string.Empty;
			private string _programNumber = string.Empty;
			private string _lengths = string.Empty;

			public CompanyLineEntry(string name, string programNumber, string lengths)
			{
				_name = name;
				_programNumber = programNumber;
				_lengths = lengths;
			}
			public string Text{get{return _name;}}
			public string Code{get{return _programNumber;}}
			public string Length{get{return _lengths;}}
			/// <summary>
			/// Counts the characters of all three strings with no separators.
			/// </summary>
			public Int32 CombinedLength{get{return _name.Length + _programNumber.Length + _lengths.Length;}}
			/// <summary>
			/// With the small font allowed, the name is measured in bold and the code and lengths
			/// are joined without a space. Otherwise all three are joined by single spaces and
			/// measured in the regular font.
			/// </summary>
			public float MeasureWidth(PrintElement.PrintContext graphics, bool allowSmallFont)
			{
				float toReturn = 0;
				if(allowSmallFont)
				{
					toReturn = graphics.MeasureString(_name, ReportFonts.MicroBoldFont).Width;
					toReturn += graphics.MeasureString(_programNumber + _lengths, ReportFonts.MicroRegularFont).Width;
				}
				else
				{
					string toMeasure = string.Format("{0} {1} {2}", _name, _programNumber, _lengths);
					toReturn = graphics.MeasureString(toMeasure, ReportFonts.MicroRegularFont).Width;
				}
				return toReturn;
			}
		}
	}
	#endregion
	#region Currency
	public struct Currency
	{
		private decimal _amount;
		public static Currency Zero = new Currency(0);

		public Currency(int amount)
		{
			_amount = (decimal)amount;
		}
		public Currency(decimal amount)
		{
			_amount = amount;
		} 
		
		public override string ToString()
		{
			// Builds the format from the current culture with user overrides turned off, then sets
			// zero decimals. In en-US, 1234.4m prints as "$1,234".
			NumberFormatInfo formatInfo = new CultureInfo(CultureInfo.CurrentCulture.Name, false).NumberFormat;
			formatInfo.NumberDecimalDigits = 0;
			return "$" + _amount.ToString("n",formatInfo);
		}

		public decimal Amount{get{return _amount;}}
		
		public static explicit operator int(Currency a)
		{
			// The cast truncates toward zero, so 2.9 becomes 2.
			return (int)(a._amount);
		}
		
		/// <summary>
		/// Matches on the exact runtime type. Types such as long or double throw ArgumentException,
		/// and a null value fails at GetType.
		/// </summary>
		public int CompareTo(object value)
		{
			Type valueType = value.GetType();
			if(valueType == typeof(Currency))
			{
				return _amount.CompareTo(((Currency)value)._amount);
			}
			else if(valueType == typeof(int) || valueType == typeof(decimal))
			{
				return _amount.CompareTo(Convert.ToDecimal(value));
			}
			else
			{
				throw new System.ArgumentException("value", "Argument must be either Currency, int, or decimal");
			}
		}
		
		/// <summary>
		/// Lets a Currency be used directly in decimal arithmetic and comparisons.
		/// </summary>
		public static implicit operator decimal(Currency a)
		{
			return a._amount;
		}
	}
	#endregion
}
