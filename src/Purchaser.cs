/*
 * Routes in-app purchases through UnityPurchasing. Each Buy method names a product and its type,
 * and Grant is the callback for both buying and restoring. Grant turns a product id into saved
 * PlayerPrefs values or coins.
 */
using UnityEngine;
using UnityEngine.Purchasing;

namespace CompleteProject
{
	/// <summary>
	/// In-app purchases. Only the store's paid answer grants anything; a restore grants the owned
	/// non-consumables again.
	/// </summary>
	public class Purchaser : MonoBehaviour {
		public static Purchaser instance;

		const string unlockAllID = "UnlockAll";
		const string unlockSceneID = "UnlockScene";
		const string unlockFishID = "UnlockFish";
		/// <summary>
		/// Coin pack ids end with their number of coins.
		/// </summary>
		const string coinsID = "Coins";

		void Awake () {
			instance = this;
		}

		public void BuyNoAds () { Buy (MyConstan.noAdsProductID, ProductType.NonConsumable); }
		public void BuyUnlockAll () { Buy (unlockAllID, ProductType.NonConsumable); }
		public void BuyUnlockScene () { Buy (unlockSceneID, ProductType.NonConsumable); }
		public void BuyUnlockFish () { Buy (unlockFishID, ProductType.NonConsumable); }
		/// <summary>
		/// The coin packs add their count to the "Coins" prefix, the form Grant's default branch
		/// reads back.
		/// </summary>
		public void Buy5000 () { Buy (coinsID + 5000, ProductType.Consumable); }
		public void Buy12000 () { Buy (coinsID + 12000, ProductType.Consumable); }
		public void Buy25000 () { Buy (coinsID + 25000, ProductType.Consumable); }
		public void Buy100000 () { Buy (coinsID + 100000, ProductType.Consumable); }

		public void RestorePurchases () {
			UnityPurchasing.RestoreTransactions (Grant);
		}

		void Buy (string productID, ProductType type) {
			UnityPurchasing.InitiatePurchase (productID, type, Grant);
		}

		void Grant (string productID) {
			// Non-consumables set flags: UnlockAll saves level 40, UnlockScene sets keyScene1 to
			// keyScene9, and UnlockFish sets keyFish1 to keyFish8.
			switch (productID) {
			case MyConstan.noAdsProductID:
				PlayerPrefs.SetInt (MyConstan.Key_NoAds, 1);
				break;
			case unlockAllID:
				PlayerPrefs.SetInt (MyConstan.KeyLevel, 40);
				break;
			case unlockSceneID:
				for (int i = 1; i <= 9; i++)
					PlayerPrefs.SetInt ("keyScene" + i, 1);
				break;
			case unlockFishID:
				for (int i = 1; i <= 8; i++)
					PlayerPrefs.SetInt ("keyFish" + i, 1);
				break;
			// Any other id is read as a coin pack: "Coins12000" loses its first five characters
			// and adds 12000 coins. int.Parse throws on an id with no number after them.
			default:
				CoinManager.instance.UpdateCoin (int.Parse (productID.Substring (coinsID.Length)));
				break;
			}
		}
	}
}
