using UnityEngine;

/// <summary>
/// Acorns needed for each crown tier of each level, indexed [world-1][tier][level-1], and the
/// crowns earned, in the same shape.
/// </summary>
public class LevelPerfectData : MonoBehaviour
{
	public int[][][] PerfectDataWorld = 
	{
		new int[][]//Monde 1
		{
			new int[] {3,3,3,4,4,4,5,5,5,6,6,6,7,7,7,8},
			new int[] {4,4,4,5,5,5,6,6,6,7,7,7,8,8,8,9},
			new int[] {5,5,5,6,6,6,7,7,7,8,8,8,9,9,9,10}
		},
		new int[][]//Monde 2
		{
			new int[] {4,4,5,5,6,6,7,7,8,8,9,9,10,10,11,11},
			new int[] {5,5,6,6,7,7,8,8,9,9,10,10,11,11,12,12},
			new int[] {6,6,7,7,8,8,9,9,10,10,11,11,12,12,13,13}
		},
		new int[][]//Monde 3
		{
			new int[] {5,5,6,6,7,7,8,8,9,9,10,10,11,11,12,12},
			new int[] {6,6,7,7,8,8,9,9,10,10,11,11,12,12,13,13},
			new int[] {7,7,8,8,9,9,10,10,11,11,12,12,13,13,14,14}
		}
	};

	public int[][][] Stars = 
	{
		new int[][] {new int[16], new int[16], new int[16]},
		new int[][] {new int[16], new int[16], new int[16]},
		new int[][] {new int[16], new int[16], new int[16]}
	};

	/// <summary>
	/// Lights every tier that a saved score meets; tiers already lit stay lit.
	/// </summary>
	public void RefreshScore()
	{
		for(int w=1; w<=3; w++)
		{
			for(int t=0; t<3; t++)
			{
				for(int l=1; l<=16; l++)
				{
					if(PlayerPrefs.GetInt("World"+w+l+"Acorn") >= PerfectDataWorld[w-1][t][l-1])
					{
						Stars[w-1][t][l-1] = 1;
					}
				}
			}
		}
	}
}
