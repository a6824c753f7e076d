using UnityEngine;


/// <summary>
/// Init has an empty body, so AdManager's call does nothing.
/// </summary>
public static class CARewardHelper
{
	// MARK: - Life Cycle

	public static void Init ()
	{
		
	}

	
}
