// Stand-in for the NPBinding native plug-in: the store review it is asked for is printed.
using System;

public static class NPBinding
{
	public static readonly UtilityTask Utility = new UtilityTask ();

	public class UtilityTask
	{
		public readonly RateMyAppTask RateMyApp = new RateMyAppTask ();
	}

	public class RateMyAppTask
	{
		public void AskForReviewNow ()
		{
			Console.WriteLine ("Review: store review asked for now");
		}
	}
}
