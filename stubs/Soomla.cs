// Stand-in for the Soomla store (billing), not rebuilt: it answers unpaid, so nothing is bought or
// restored. Only a test's own call may make purchases go through; then the store raises its purchase
// event with the item's id.
using System;
using UnityEngine;

namespace Soomla.Store
{
	public class VirtualGood
	{
		public string ItemId;
	}

	public static class StoreInventory
	{
		public static event Action<string> OnItemPurchased;

		public static void BuyItem (string itemId)
		{
			Host.Say ("Soomla: buy " + itemId);
			if (SoomlaStore.purchasesGoThrough && OnItemPurchased != null)
				OnItemPurchased (itemId);
		}
	}

	public static class SoomlaStore
	{
		/// <summary>
		/// Set only by a test.
		/// </summary>
		public static bool purchasesGoThrough;

		public static void RestoreTransactions ()
		{
			Host.Say ("Soomla: restore transactions, none restored");
		}
	}
}
