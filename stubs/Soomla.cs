// Stand-in for the Soomla store (a billing service, not the real one): the items that the game declares,
// and a market that answers every purchase unpaid. Only a test's own call to StoreInventory.marketPays
// makes the market pay for the pending purchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class PurchaseWithMarket {
		public string productId;
		public double price;
		public PurchaseWithMarket(string productId, double price){ this.productId = productId; this.price = price; }
	}

	public class VirtualCurrency {
		public string ItemId;
		public VirtualCurrency(string name, string description, string itemId){ ItemId = itemId; }
	}

	public class VirtualCategory {}

	public class PurchasableVirtualItem {
		public string ItemId;
		public PurchaseWithMarket purchaseType;
		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType){
			ItemId = itemId;
			this.purchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		/// <summary>
		/// The currency amount and currency id are ignored here, while the real pack keeps them and
		/// gives that currency when bought.
		/// </summary>
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public static class SoomlaStore {
		internal static IStoreAssets assets;
		/// <summary>
		/// Only stores the assets, whereas the real SoomlaStore.Initialize also sets up the store
		/// and its saved balances.
		/// </summary>
		public static void Initialize(IStoreAssets storeAssets){ assets = storeAssets; }
	}

	public static class StoreEvents {
		public static event Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static event Action<PurchasableVirtualItem, string> OnItemPurchased;

		internal static void started(PurchasableVirtualItem item){ OnItemPurchaseStarted?.Invoke(item); }
		internal static void paid(PurchasableVirtualItem item){
			OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
			OnItemPurchased?.Invoke(item, "");
		}
	}

	public static class StoreInventory {
		static PurchasableVirtualItem pending;

		/// <summary>
		/// Starts no market flow: the item waits as pending until marketPays, where the real store
		/// hands the purchase to the platform's billing.
		/// </summary>
		public static void BuyItem(string itemId){
			IStoreAssets a = SoomlaStore.assets;
			PurchasableVirtualItem item = a == null ? null : a.GetGoods().Concat<PurchasableVirtualItem>(a.GetCurrencyPacks()).FirstOrDefault(i => i.ItemId == itemId);
			if(item == null) throw new Exception("the store has no item " + itemId);
			StoreEvents.started(item);
			pending = item;
		}

		// for a test only: the market pays for the pending purchase
		public static void marketPays(){
			PurchasableVirtualItem item = pending;
			pending = null;
			if(item != null) StoreEvents.paid(item);
		}
	}
}
