namespace MIROLIX.Common.Data
{
	using System.Xml.Serialization;
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute("status")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class SystemStatus
	{
		private SystemStatusMessage[] messageField;
		
		[System.Xml.Serialization.XmlElementAttribute("message")]
		public SystemStatusMessage[] Messages
		{
			get
			{
				return this.messageField;
			}
			set
			{
				this.messageField = value;
			}
		}
		
		public enum Severity
		{
			INFO,
			
			WARNING,
			
			CRITICAL,
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class SystemStatusMessage
	{
		
		private SystemStatus.Severity severityField;
		
		private System.DateTime effectiveDateField;
		
		private System.DateTime endDateField;
		
		private int repeatField;
		
		private string textField;
		
		
		[System.Xml.Serialization.XmlElementAttribute("severity")]
		public SystemStatus.Severity Severity {
			get {
				return this.severityField;
			}
			set {
				this.severityField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("effectiveDate")]
		public System.DateTime EffectiveDate {
			get {
				return this.effectiveDateField;
			}
			set {
				this.effectiveDateField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("endDate")]
		public System.DateTime EndDate {
			get {
				return this.endDateField;
			}
			set {
				this.endDateField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("repeat")]
		public int DisplayCount {
			get {
				return this.repeatField;
			}
			set {
				this.repeatField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("text")]
		public string Text {
			get {
				return this.textField;
			}
			set {
				this.textField = value;
			}
		}
	}
}
