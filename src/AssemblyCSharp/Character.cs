/*
 * Computes the full-house score from the store balance of the full-house upgrade: 25 plus 5 per
 * upgrade owned, so a balance of 3 gives 40.
 */
using Soomla.Store;
using UnityEngine;

namespace AssemblyCSharp
{
	public class Character
	{
		public Character ()
		{
		}
		
		public static int getPointsForFullHouse ()
		{
			int defaultPoints = 25;
			int additionalPrice = 5;
			int balance = StoreInventory.GetItemBalance (StoreAssets.FULL_HOUSE_UPGRADE.ID);
			Debug.Log (balance);
			return balance * additionalPrice + defaultPoints;
		}
	}
}
