namespace Ralvoro.Google.Billing
{
	/// <summary>
	/// The payload handed to a DataEventHandlerFunction.
	/// </summary>
	public class CEvent
	{
	}
}
