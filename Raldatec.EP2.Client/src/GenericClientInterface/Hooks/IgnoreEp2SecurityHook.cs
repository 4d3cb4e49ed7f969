namespace Raldatec.EP2.Client.GenericClientInterface.Hooks
{
	/// <summary>
	/// Ignore EP2 security when sending message; will not add a <code>MessageExtension</code> containing calulcated <code>Ep2Signature</code> values.
	/// </summary>
	public class IgnoreEp2SecurityHook : IHook
	{
		/// <summary>
		/// Interface method; not for client use.
		/// </summary>
		public HookPoint HookPoint => HookPoint.BeforeSendMessage;
	}
}
