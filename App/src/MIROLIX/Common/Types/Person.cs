using System;
using System.Text;
using System.Windows.Forms;

namespace MIROLIX.Common.Types{
	/// <summary>
	/// A class representing a Person.
	/// Provides useful reformated name components based on an original person name string.
	/// </summary>
	public class Person{
		#region enum NameFormats
		/// <summary>
		/// Enumeration NameFormats.
		/// </summary>
		public enum NameFormat{
			/// <summary>
			/// Uppercase formats.
			/// </summary>
			AllUppercase = 0,

			/// <summary>
			/// Mixed case formats.
			/// </summary>
			MixedCase,
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Person"/> class.
		/// </summary>
		/// <param name="Name">The name.</param>
		public Person(string Name): this(Name, NameFormat.MixedCase){
		}
		#endregion

		private string mName = string.Empty;
		private NameFormat mNameFormat = NameFormat.MixedCase;

		#region Overloaded Constructor taking Name
		/// <summary>
		/// Initializes a new instance of the <see cref="Person"/> class
		/// with the specified name and name format.
		/// </summary>
		/// <param name="Name">The name.</param>
		/// <param name="Format">The format.</param>
		public Person(string Name, NameFormat Format){
			// Only the first occurrence matters in practice, but every occurrence of the prefix is
			// removed after trimming, so the raw name, equality and hashing all see the stripped
			// form.
			mName = Name.Trim().Replace("Mail Order Affiliates, ", string.Empty);
			// Runs after trimming and prefix removal, so an escaped "&lt;" becomes "<" only in the
			// stored name.
			mName = mName.Replace("&lt;", "<");
			mNameFormat = Format;
		}
		#endregion

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="Person"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the current <see cref="Person"/>.
		/// </returns>
		public override String ToString(){
			return mName;
		}

		#region Char functions
		#region public string RawName
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string RawName{
			get{
				return mName;
			}
		}
		#endregion

		#region public string TitleCase
		/// <summary>
		/// The three cached strings are computed on first read and never refreshed, which holds
		/// because the name and format are fixed after construction.
		/// </summary>
		private string mTitleCase = null;

		/// <summary>
		/// Gets the formatted name with the words after the first name reduced to initials.
		/// </summary>
		/// <value>The formatted name.</value>
		public string TitleCase{
			get{
				if (mTitleCase == null){
					mTitleCase = FormatName(mName, true, false);
				}
				return mTitleCase;
			}
		}
		#endregion

		#region public string MixedCase
		private string mMixedCase = null;

		/// <summary>
		/// Gets the name as given when it is in mixed case, otherwise the name with its words lowered
		/// except for their first letters.
		/// </summary>
		/// <value>The name in mixed case.</value>
		public string MixedCase{
			get{
				if (mMixedCase == null){
					if (mNameFormat == NameFormat.MixedCase){
						mMixedCase = mName;
					}else{
						// Only an uppercase name is rebuilt here, with lowering on but no
						// reduction to initials.
						mMixedCase = FormatName(mName, false, true);
					}
				}
				return mMixedCase;
			}
		}
		#endregion

		#region public string FormattedName
		private string mFormattedName = null;
		/// <summary>
		/// Gets the name formatted according to its name format.
		/// </summary>
		/// <value>The formatted name.</value>
		public string FormattedName{
			get{
				if (mFormattedName == null){
					// The format decides lowering, and reduction to initials is always on, so
					// "JOHN SMITH" in uppercase format gives "John S".
					mFormattedName = FormatName(mName, true, mNameFormat == NameFormat.AllUppercase);
				}
				return mFormattedName;
			}
		}
		#endregion

		#endregion

		#region Conversion and comparison
		/// <summary>
		/// Returns the raw name of a person.
		/// </summary>
		/// <param name="p">Person</param>
		/// <returns>The raw name.</returns>
		public static string ToRawString(Person p){
			return p.mName;
		}

		/// <summary>
		/// Determines whether [is equal to] [the specified obj].
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns>
		/// 	<c>true</c> if [is equal to] [the specified obj]; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj){
			// A null argument is neither and gives false; a string compares directly with the raw
			// name, so Equals can be true between a Person and a string.
			if (!(obj is Person) && !(obj is String)){
				return false;
			}
			return mName.Equals(obj.ToString());
		}

		/// <summary>
		/// Determines whether two Person instances have the same name.
		/// </summary>
		/// <param name="p1">Person instance 1.</param>
		/// <param name="p2">Person instance2.</param>
		/// <returns>whether they are equal.</returns>
		public static bool AreEqual(Person p1, Person p2){
			if (p1 == null && p2 == null){
				return true;
			}
			if (p1 == null || p2 == null){
				return false;
			}
			return p1.mName == p2.mName;
		}

		/// <summary>
		/// Determines whether a specified Person instance is not equal to another specified Person instance.
		/// </summary>
		/// <param name="p1">A person.</param>
		/// <param name="p2">Another person.</param>
		/// <returns>true if the two persons have different names; otherwise, false.</returns>
		public static bool AreNotEqual(Person p1, Person p2){
			// Both null counts as equal, so the result is false; exactly one null counts as
			// different.
			if (p1 == null){
				if (p2 == null){
					return false;
				}
			}
			if (p1 == null || p2 == null){
				return true;
			}
			return p1.mName != p2.mName;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode(){
			return mName.GetHashCode();
		}
		#endregion

		#region Core Name Formatting

		/// <summary>
		/// Formats a name word by word.
		/// </summary>
		/// <param name="pName">The name to format.</param>
		/// <param name="pProper">whether to reduce the words after the first name to initials.</param>
		/// <param name="pAllUpper">whether to lower the words of an all uppercase name.</param>
		/// <returns>the formatted name.</returns>
		public static string FormatName(string pName, bool pProper, bool pAllUpper){
			// Words are split on single spaces only, and runs of spaces collapse, so the rebuilt
			// name uses one space between words.
			string[] parts = pName.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
			StringBuilder[] resultparts = new StringBuilder[parts.Length];
			bool bLastName = false;

			// Checked after the split, so an empty name gives an empty result; a name of only
			// spaces also ends empty because it has no words.
			if (pName.Length == 0){
				return string.Empty;
			}else{	
				for (int i = 0; i <= parts.Length - 1; i += 1){
					// The first word that is not a listed connective marks the start of later
					// words, and only later words are cut to initials when pProper is set.
					if (bLastName && pProper){
						if (parts[i] == "van"){
							// personal preference, do not capitalize van for last name
							resultparts[i] = new StringBuilder("van");
						}else if (parts[i] == "der"){
							// personal preference, do not capitalize der for last name
							resultparts[i] = new StringBuilder("der");
						}else if (parts[i] == "Dr"){
							// keep the abbreviation whole
							resultparts[i] = new StringBuilder("Dr");
						}else if (parts[i] == "Jr"){
							// keep the abbreviation whole
							resultparts[i] = new StringBuilder("Jr");
						}else if (parts[i] == "IV"){
							// keep the abbreviation whole
							resultparts[i] = new StringBuilder("IV");
						}else{
							int dashindex = parts[i].IndexOf("-");
							if ((dashindex >= 0) && (dashindex < (parts[i].Length - 1))){
								// A hyphenated later word keeps both initials, for example
								// "Smith-Jones" becomes "SJ"; a trailing hyphen falls back to one
								// letter.
								resultparts[i] = new StringBuilder(string.Format("{0}{1}", parts[i][0], parts[i][dashindex + 1]));
							}else{
								resultparts[i] = new StringBuilder(parts[i][0].ToString());
							}
						}
					}else{
						string NewPortion = parts[i];
						if (pAllUpper){
							// These abbreviations keep their case when lowering.
							if (NewPortion != "Dr" && NewPortion != "Jr" && NewPortion != "IV" && NewPortion != "LLC"){
								NewPortion = NewPortion.ToLower();
							}
						}
						// Restores the original first letter, so lowering never changes the
						// initial.
						resultparts[i] = new StringBuilder(NewPortion);
						// Capitalize
						resultparts[i][0] = parts[i][0];

						// Keep the case of the letter after a known two letter prefix
						if (parts[i].Length > 1){
							string sTwoChar = parts[i].Substring(0, 2);
							if (parts[i].Length > 2){
								if (sTwoChar == "Mc" || sTwoChar == "O'"
									|| sTwoChar == "LA" || sTwoChar == "DE"){
									// The third letter keeps its original case after these
									// prefixes, for example "McDONALD" lowered gives "McDonald".
									resultparts[i][2] = parts[i][2];
								}
							}
						}
						
						if (parts[i].Length > 3){
							if (parts[i].Substring(0, 3) == "Mac"){
								// Same for "Mac", keeping the fourth letter, for example "MacLEOD"
								// gives "MacLeod".
								resultparts[i][3] = parts[i][3];
							}
						}
						
						int iDashIndex = parts[i].IndexOf("-");
						if (iDashIndex >= 0){
							if (iDashIndex < (parts[i].Length - 1)){
								// The letter after a hyphen keeps its original case, so
								// "SMITH-JONES" lowered gives "Smith-Jones".
								resultparts[i][iDashIndex + 1] = parts[i][iDashIndex + 1];
							}
						}

						// Listed connectives do not start the later words, so a name beginning
						// with "the" keeps its next word whole.
						if (parts[i] != "and")
							if (parts[i] != "or")
								if (parts[i] != "If")
									if (parts[i] != "the")
										if (parts[i] != "a")
											if (parts[i] != "of")
												if (parts[i] != "to")
													if (parts[i] != "for")
													{
														bLastName = true;
													}
					}
				}
			}
	
			StringBuilder sb = new StringBuilder();
			foreach (StringBuilder sb1 in resultparts){
				sb.AppendFormat("{0} ", sb1.ToString());
			}
			if (sb.Length > 0){
				// Drops the trailing space added after the last word.
				sb.Remove(sb.Length - 1, 1);
			}
			return sb.ToString();

		}
		#endregion
	}
}
