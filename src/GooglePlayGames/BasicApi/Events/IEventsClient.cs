/*
 * Event client contract: fetches all events or one by id from a chosen source through
 * status-reporting callbacks, and increments an event by a step count.
 */
using System;
using System.Collections.Generic;


namespace GooglePlayGames.BasicApi.Events
{
	public interface IEventsClient {
		
		void FetchAllEvents(
            DataSource source, Action<ResponseStatus, List<IEvent>> callback);

		
		void FetchEvent(   
            DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);


		void IncrementEvent(    
            string eventId, uint stepsToIncrement);
	}
}
