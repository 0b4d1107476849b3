/*
 * Holds a single static SpawnPoolsDict of pools that every caller of PoolManager1.Pools shares.
 */
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager1
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}
} 
