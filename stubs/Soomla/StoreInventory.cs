// Stands in for the Soomla store's inventory: item balances kept in PlayerPrefs, never bought.
using UnityEngine;

namespace Soomla.Store
{
    public static class StoreInventory
    {
        public static void GiveItem(string itemId, int amount)
        {
            PlayerPrefs.SetInt(key(itemId), GetItemBalance(itemId) + amount);
            PlayerPrefs.Save();
        }

        public static int GetItemBalance(string itemId)
        {
            return PlayerPrefs.GetInt(key(itemId));
        }

        private static string key(string itemId) { return "soomla_balance_" + itemId; }
    }
}
