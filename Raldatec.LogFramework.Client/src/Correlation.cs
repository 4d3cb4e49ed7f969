/*
 * Pushes a correlation object onto AlfCorrelationManager when constructed, and disposing releases
 * what the push returned, so a using block scopes the correlation.
 */
using System;

namespace Raldatec.LogFramework.Client
{
	public class Correlation : IDisposable
	{
		private bool disposed = false;
		private readonly IDisposable correlationStack;

		public Correlation( string correlationType, string correlationKey ) : this( new CorrelationObject( correlationType, correlationKey ) )
		{

		}

		/// <summary>
		/// A null key throws NullReferenceException from ToString.
		/// </summary>
		public Correlation( string correlationType, object correlationKey ) : this( correlationType, correlationKey.ToString() )
		{

		}

		public Correlation( CorrelationObject correlationObject )
		{
			if ( correlationObject == null )
			{
				throw new ArgumentNullException( nameof( correlationObject ) );
			}

			this.correlationStack = AlfCorrelationManager.Push( correlationObject );
		}

		~Correlation()
		{
			Dispose( false );
		}

		public void Dispose()
		{
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}

		private void Dispose( bool disposing )
		{
			if ( !this.disposed )
			{
				if ( disposing )
				{
					// Only an explicit Dispose releases the pushed entry; the finalizer path skips
					// it.
					this.correlationStack.Dispose();
				}
			}
			this.disposed = true;
		}
	}
}
