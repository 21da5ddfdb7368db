/*
 * Defines the in-game economy for the Soomla store: a coin currency and purchasable goods, handed
 * to the store through the IStoreAssets getters. Static helpers read and change balances through
 * StoreInventory. GetCurrencies lists only the coins and GetGoods only the no-ads lifetime good,
 * while categories and currency packs are empty.
 */
using System;
using UnityEngine;
using Soomla.Store;

/// <summary>
/// This class defines our game's economy, which includes virtual goods, virtual 
/// currencies and currency packs. 
/// </summary>
public class StoreAssets : IStoreAssets {

    /// <summary>
    /// see parent.
    /// </summary>
    public int GetVersion (){
        return 1;
    }
    
    /** Virtual Currencies **/

    public const string COINS_ITEM_ID = "currency_coins";
    public static VirtualCurrency COINS = new VirtualCurrency(
        "Coins",                              // name
        string.Empty,                               // description
        COINS_ITEM_ID                      // item id
    );

    /** Virtual Goods **/


    public static VirtualGood TEST_PURCHASE = new LifetimeVG(
        "test purchase", 						 // name
        "test purchase", 						// description
        "android.test.purchased",   
        new PurchaseWithMarket("android.test.purchased", 0.01f)
    );


    public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
        "Voll Version",                            // name
        "Voll Version - ohne Werbung",                                             // description
        "full_version",                 // item id
        new PurchaseWithMarket("full_version", 1.49)
    );


	/// <summary>
	/// Paid for with 35 units of the item whose ID matches COINS_ITEM_ID, so it costs 35 coins.
	/// </summary>
	public static VirtualGood FULL_HOUSE_UPGRADE = new SingleUseVG(
		"Full House Upgrade",
		"Increases basic scores awarded for a full house by 10",
		"full_house_inc",
		new PurchaseWithVirtualItem("currency_coins", 35)
	);

    /// <summary>
    /// see parent.
    /// </summary>
    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[]{
        };
    }

    public static int getCoinBalance() {
        // Reads the balance by item ID from StoreInventory rather than from the COINS object.
        return StoreInventory.GetItemBalance(COINS_ITEM_ID);
    }

    public static void addCoins(int amount) {
        // Adds to the coin balance. endGame calls it with one coin per 100 points.
        StoreInventory.GiveItem(COINS_ITEM_ID, amount);
    }

    public static bool isFullVersion() {
        // Owning at least one of the lifetime good counts as the full version.
        bool result = StoreInventory.GetItemBalance(StoreAssets.NO_ADS_LTVG.ID) > 0;
        return result;
    }

    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[] {
            COINS
        };
    }

    public VirtualGood[] GetGoods() {
        return new VirtualGood[] {
             NO_ADS_LTVG
        };
    }

    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack[] {
        };
    }

}
