using System;
using System.Collections;
using System.Collections.Generic;

namespace MIROLIX.Common.Types
{
	/// <summary>
	/// Base of the race objects: every value is kept in m_values under its field key.
	/// </summary>
	public abstract class HRBaseObject
	{
		protected Dictionary<string, object> m_values = new Dictionary<string, object>();

		/// <summary>
		/// The value stored under the key, or null when there is none.
		/// </summary>
		public object this[string key]
		{
			get
			{
				object value;
				m_values.TryGetValue(key, out value);
				return value;
			}
			set { m_values[key] = value; }
		}
	}

	/// <summary>
	/// Orders race objects by the value stored under one key; objects without it sort first.
	/// </summary>
	public class HRBaseObjectComparer : IComparer
	{
		private string m_key;

		public HRBaseObjectComparer(string key)
		{
			m_key = key;
		}

		public int Compare(object x, object y)
		{
			object a = ((HRBaseObject)x)[m_key];
			object b = ((HRBaseObject)y)[m_key];
			if (a == null || b == null)
			{
				return (a == null ? 0 : 1) - (b == null ? 0 : 1);
			}
			IComparable comparable = a as IComparable;
			if (comparable != null && a.GetType() == b.GetType())
			{
				return comparable.CompareTo(b);
			}
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
		}
	}
}
