/*
 * Holds one result as read-only values: a numeric error code, a status, an error text and a data
 * string. ToString prints the code, text and data on separate lines but leaves out the status.
 */
namespace FIBUExport.Connectivity
{
	public class ISResult
	{
		private int errorCode;
		private ISStatus isStatus;
		private string errorText;
		private string data;

		public ISResult(int errorCode, ISStatus isStatus, string errorText, string data)
		{
			this.errorCode = errorCode;
			this.isStatus = isStatus;
			this.errorText = errorText;
			this.data = data;
		}

		public int ErrorCode
		{
			get { return errorCode; }
		}

		public ISStatus ISStatus
		{
			get { return isStatus; }
		}

		public string ErrorText
		{
			get { return errorText; }
		}

		public string Data
		{
			get { return data; }
		}

		public override string ToString()
		{
			return string.Format("ErrorCode: {0} \r\n ErrorText: {1}\r\n Data: {2}",
				this.ErrorCode, this.ErrorText, this.Data);
		}
	}
}
