namespace ChartboostSDK
{
	/// <summary>
	/// Indicates what kind of CanOpen error has occured.
	/// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// The uri destination is local and invalid, user was not sent to another application.
		/// </summary>
		UriInvalid = 0,
		/// <summary>
		/// There is not an application available to open the URI, user was not sent to another application.
		/// </summary>
		UriUnrecognized = 1,
		/// <summary>
		/// When the link opens an app for an other age category than the one in the gate.
		/// </summary>
		AgeGateFailure = 2,
		/// <summary>
		/// Internal SDK error.
		/// </summary>
		Internal = 3
	}
}
