// Stand-in for the analytics service: prints each hit.
using UnityEngine;

public static class GoogleAnalytics
{
	public static void LogScreenView( string screen )
	{
		Debug.Log( "analytics: screen " + screen );
	}

	public static void LogEvent( string category, string action, string label, long value )
	{
		Debug.Log( "analytics: event " + category + " / " + action + " / " + label + " / " + value );
	}
}
