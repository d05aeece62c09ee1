/*
 * On Start, initializes the store library with StoreAssetItem's catalogue and subscribes three
 * purchase events, each of which writes a short status code into txt.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;
using System;
using UnityEngine.UI;

public class StoreEventHandler : MonoBehaviour {
	public Text txt;
	void Start () {
		SoomlaStore.Initialize (new StoreAssetItem ());
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
	}

	public void ClickBuyNoAds(){
		// Buy an item
		try
		{
			// Requests the currency pack's item. Any exception is only logged, which leaves the UI
			// unchanged.
			StoreInventory.BuyItem(StoreAssetItem.FOURHUNDMUFF_PACK.ItemId);
		}
		catch (Exception e)
		{
			Debug.Log("SOOMLA/UNITY " + e.Message);
		}
	}

	public void onItemPurchased(PurchasableVirtualItem pvi, string payload){
		txt.text = "B1";
	}
	public void onItemPurchaseStarted(PurchasableVirtualItem pvi){
		txt.text = "B2";
	}
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra){
		txt.text = "B2";
	}

}
