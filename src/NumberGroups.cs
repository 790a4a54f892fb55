using System.Collections.Generic;

public class NumberGroups 
{
	/// <summary>
	/// The name of the first range (in insertion order) whose bound is at least value.
	/// </summary>
	public static string Get(Dictionary<string, float> ranges, float value)
	{
		foreach(KeyValuePair<string, float> range in ranges)
		{
			if(range.Value >= value)
			{
				return range.Key;
			}
		}
		return string.Empty;
	}
}
