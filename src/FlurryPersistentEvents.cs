using System.Collections.Generic;

/// <summary>
/// Analytics events counted over the whole session.
/// </summary>
public class FlurryPersistentEvents 
{
	private static int runs;
	
	public static void AddRun()
	{
		runs++;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("Runs", runs.ToString());
		FlurryAgent.logEvent("Run started", parameters);
	}
}
