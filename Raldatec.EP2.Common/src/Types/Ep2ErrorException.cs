/*
 * An exception that carries an EP2 ErrorCode. Its message is either the standard text for the
 * code, a caller-supplied text, or the code's name when wrapping another exception.
 */
using System;

namespace Raldatec.EP2.Common.Types
{
	public class Ep2ErrorException : Exception
	{
		public ErrorCode ErrorCode { get; private set; }
        public Ep2ErrorException(ErrorCode errorCode) : base(Constants.GetErrorMessage(errorCode))
		{
			ErrorCode = errorCode;
		}

        public Ep2ErrorException(ErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// The message is the enum name, not the sentence from GetErrorMessage.
        /// </summary>
        public Ep2ErrorException(ErrorCode errorCode, Exception innerException) : base(errorCode.ToString(), innerException)
		{
			ErrorCode = errorCode;
		}
	}
}
