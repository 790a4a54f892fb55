using UnityEngine;

/// <summary>
/// The mask raises the power-up odds of the hard pickup spots by its level's amount.
/// </summary>
public class TribalMask : EquipInGame
{
	public int[] probabilities;

	public int ProbabilityIncreased
	{
		get { return probabilities[level]; }
	}
}
