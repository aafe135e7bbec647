using Soomla.Store;

namespace Soomla
{
	/// <summary>
	/// The game's store goods: [0] plates, [1] glass designs, [2] side orders, [3] straws. A completed
	/// purchase of one runs its Utils.unlock_*, which lifts that lock.
	/// </summary>
	public class SoomlaTest
	{
		public static VirtualGood[] goods = {
			new VirtualGood { ItemId = "plates" },
			new VirtualGood { ItemId = "glass_designs" },
			new VirtualGood { ItemId = "side_orders" },
			new VirtualGood { ItemId = "straws" }
		};

		/// <summary>
		/// Runs before the goods are first read, so before any purchase of them is asked for.
		/// </summary>
		static SoomlaTest ()
		{
			StoreInventory.OnItemPurchased += onItemPurchased;
		}

		static void onItemPurchased (string itemId)
		{
			if (itemId == goods [0].ItemId)
				Utils.unlock_Plates ();
			else if (itemId == goods [1].ItemId)
				Utils.unlock_Glass ();
			else if (itemId == goods [2].ItemId)
				Utils.unlock_Side_Order ();
			else if (itemId == goods [3].ItemId)
				Utils.unlock_Straw ();
		}
	}
}
