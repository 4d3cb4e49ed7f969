using FIBUExport.Common;
using FIBUExport.Resources;

using System.Text;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.OrganizationFolder
{
    /// <summary>
    /// Class to manage logical terminals
    /// </summary>
    [XmlRoot("Terminals")]
	public class CPTerminal : IHTMLOverview
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CPTerminal() { }

		/// <summary>
		/// The branch is not serialized, so after loading from XML it must be set by the owner.
		/// </summary>
		public CPTerminal(CPBranch branch, CPState state, string terminalId)
		{
			CPBranch = branch;
			CPState = state;
			TerminalId = terminalId;
		}

		/// <summary>
		/// Current branch that own this Terminal
		/// </summary>
		[XmlIgnore]
		public CPBranch CPBranch { get; set; }

		/// <summary>
		/// The new card terminal Id
		/// </summary>
		[XmlAttribute("TerminalId")]
		public string TerminalId { get; set; }

		/// <summary>
		/// The new card terminal status
		/// </summary>
		[XmlAttribute("CPState")]
		public CPState CPState { get; set; }
		public string GetHTMLOverview()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("<div class=header>" + Resource.GetString("S1035") + "</div>");
			sb.AppendLine("<table>");
			// Terminal id and state are written into the HTML unescaped.
			sb.AppendLine("<tr><td class=left>" + Resource.GetString("S1034") + "</td><td>" + this.TerminalId + "</td></tr>");
			sb.AppendLine("<tr><td class=left>" + Resource.GetString("S1037") + "</td><td>" + Resource.GetEnumString(this.CPState) + "</td></tr>");
			sb.AppendLine("</table>");
			return sb.ToString();
		}
	}
}
