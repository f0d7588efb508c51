/*
 * Declares the delegate, result and interface types for billing event dispatch. Handlers take
 * either no arguments or a CEvent. BillingIDispatcher lets listeners be added, removed and fired
 * by string name or by integer id, with or without a data object, and clears all registrations
 * through clearEvents.
 */
namespace Ralvoro.Google.Billing
{
    public delegate void DataEventHandlerFunction( CEvent e );

	public delegate void EventHandlerFunction();

	// Android Dialog --------------------------------------------------------------------

	public enum AndroidDialogResult 
	{
		/// <summary>
		/// Outcomes of an Android dialog. Besides YES, NO and CLOSED, it includes rating-prompt
		/// answers: RATED, REMIND and DECLINED.
		/// </summary>
		YES, 
		NO,
		RATED,
		REMIND,
		DECLINED,
		CLOSED
	}

	// Google Billing --------------------------------------------------------------------
	
	public enum GooglePurchaseState 
	{
        PURCHASED, 
		CANCELED,
		REFUNDED
	}

	// IDispatcher ************************************************************************

	public interface 	BillingIDispatcher
	{
		/// <summary>
		/// Add and remove each have four overloads, one per key kind and handler kind, so an
		/// implementation must support every combination.
		/// </summary>
		void addEventListener( string eventName, EventHandlerFunction handler );
		void addEventListener( int eventID, EventHandlerFunction handler );
		void addEventListener( string eventName, DataEventHandlerFunction handler );
		void addEventListener( int eventID, DataEventHandlerFunction handler );
		void removeEventListener( string eventName, EventHandlerFunction handler );
		void removeEventListener( int eventID, EventHandlerFunction handler );
		void removeEventListener( string eventName, DataEventHandlerFunction handler );
		void removeEventListener( int eventID, DataEventHandlerFunction handler );
		/// <summary>
		/// dispatchEvent and dispatch carry identical signatures, so implementers must provide both
		/// families.
		/// </summary>
		void dispatchEvent( int eventID );
		void dispatchEvent( int eventID, object data );
		void dispatchEvent( string eventName );
		void dispatchEvent( string eventName, object data );
		void dispatch( int eventID );
		void dispatch( int eventID, object data );
		void dispatch( string eventName );
		void dispatch( string eventName, object data );
		void clearEvents( );
	}
}
