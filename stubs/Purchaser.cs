// Stand-in for the store's billing: there with no scene; every purchase is answered unpaid, so
// nothing is bought or unlocked.
using UnityEngine;

public class Purchaser
{
	public static readonly Purchaser Instance = new Purchaser();
	public void BuyProductID(int productId) => Debug.Log("Purchase " + productId + ": unpaid");
}
