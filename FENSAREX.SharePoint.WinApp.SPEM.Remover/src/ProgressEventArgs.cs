using System;

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover {
	/// <summary>
	/// Event args with extended info.
	/// </summary>
	 class ProgressEventArgs: EventArgs {
		// Fields
		private int percent;
		private string message;

		public ProgressEventArgs( string message, int percent ) {
			this.message = message;
			this.percent = percent;
		}

		// Properties
		public string Message {
			get {
				return message;
			}
		}
		public int Percent {
			get {
				return percent;
			}
		}
	}
}
