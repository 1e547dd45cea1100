/*
 * A plain data holder for one news message, mapped by XmlSerializer under the type name "message".
 * It has date, subject and url elements and does no validation.
 */
namespace App.Printing
{
	using System.Xml.Serialization;

	[System.Xml.Serialization.XmlTypeAttribute("message")]
	public class NewsItem
	{

		/// <summary>
		/// Despite its name, this field backs Date.
		/// </summary>
		private System.DateTimeOffset itemField;

		private string subjectField;

		private string urlField;

		[System.Xml.Serialization.XmlElementAttribute("date")]
		public System.DateTimeOffset Date
		{
			get
			{
				return this.itemField;
			}
			set
			{
				this.itemField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("subject")]
		public string Subject
		{
			get
			{
				return this.subjectField;
			}
			set
			{
				this.subjectField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("url")]
		public string Url
		{
			get
			{
				return this.urlField;
			}
			set
			{
				this.urlField = value;
			}
		}
	}
}
