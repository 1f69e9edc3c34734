namespace Zentevik.EvvaVex.Public.Interfaces.DeviceAccess
{
	///This class provides constants indentifying DeviceAccess interface calls whose implementation is
	/// a) Proof of concept
	/// b) Deprecated
	/// c) Disposed
	// Do Not Change any constant below
	class InterfaceStatus
	{
		/// <summary>
		/// The prefix is concatenated into Obsolete messages, so every type marked with it gets
		/// this text as a compiler warning at each use.
		/// </summary>
		public const string ProposedInterfacePrefix = "PROPOSED INTERFACE USED. ";
		public const string DeprecatedInterfacePrefix = "DEPRECATED INTERFACE USED. ";
		public const string DisposedInterface = "DISPOSED INTERFACE USED. So use it at your own risk.";
	}
}
