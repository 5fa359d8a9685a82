// Stand-in for the app store's billing. Every purchase answers unpaid, on the next frame as a store
// would; only a test's own call may set answersPaid.
using UnityEngine;

public static class Billing
{
	public static bool answersPaid;

	public static void Purchase( string product, System.Action<bool> answer )
	{
		bool paid = answersPaid;
		Debug.Log( "billing: " + product + ( paid ? " paid" : " unpaid" ) );
		Engine.nextFrame.Add( () => answer( paid ) );
	}
}
