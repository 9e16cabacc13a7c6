// Stand-in of the GameAnalytics SDK, not its code: no server is reached; the design events are kept
// in the order given, as the SDK queues them for its server, for the host and the tests to read.
using System.Collections.Generic;

public static class GA
{
	public static readonly List<string> Events = new List<string>();

	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName)
			{
				Events.Add(eventName);
			}
		}
	}
}
