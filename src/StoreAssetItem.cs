using UnityEngine;
using Soomla.Store;


// Declaration of the virtual economy used inside the game.
public class StoreAssetItem : IStoreAssets {
	
	/** (Required) Version of your StoreAssets schema. */
	public int GetVersion() {
		return 0;
	}

	/** Members **/

	public const string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads";
	
	// Virtual Currencies
	public static VirtualCurrency MUFFIN_CURRENCY = new VirtualCurrency(
		"Muffins",										// Name
		"",												// Description
		"currency_muffin"								// Item ID
	);

	// Lifetime
	public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
		"No Ads",											// Name
		"No More Ads!",							// Description
		NO_ADS_LIFETIME_PRODUCT_ID,							// Item ID
		new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID, 0.99)
	);
	
	/// <summary>
	/// Must equal the item ID given to MUFFIN_CURRENCY, which repeats the literal.
	/// </summary>
	public const string MUFFIN_CURRENCY_ITEM_ID = "currency_muffin";

	// Virtual Currency Packs
	public static VirtualCurrencyPack FOURHUNDMUFF_PACK = new VirtualCurrencyPack(
		"400 Muffins",							   	// Name
		"Test purchase of an item",					// Description
		"muffins_400",							    // Item ID
		400,										// Number of currencies in the pack
		MUFFIN_CURRENCY_ITEM_ID,					// ID of the currency associated with this pack
		new PurchaseWithMarket(FOURHUNDMUFF_PACK_PRODUCT_ID, 4.99)
	);

	/// <summary>
	/// A const, so FOURHUNDMUFF_PACK can use it above its declaration. A static field here would
	/// still be null when the pack is built, because static fields initialize in textual order.
	/// </summary>
	public const string FOURHUNDMUFF_PACK_PRODUCT_ID = "android.test.purchased";

	/** (Optional) Currency Packs */
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		// Only this pack is registered.
		return new VirtualCurrencyPack[] {FOURHUNDMUFF_PACK};
	}

	// These are all the virtual goods that the user can buy/consume.

	/** (Optional) Virtual Goods */
	public VirtualGood[] GetGoods() {
		// The no-ads good is a lifetime item whose ID doubles as its market product ID.
		return new VirtualGood[] { NO_ADS_LTVG };
	}

	/** (Optional) Virtual Currencies */
	public VirtualCurrency[] GetCurrencies() {
		//Virtual Currencies
		return new VirtualCurrency[] { };
	}

	/** (Optional) Virtual Categories */
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[] {};
	}

}
