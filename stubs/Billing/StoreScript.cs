// Stand-in for the billing component StoreScript (in-app purchases), a billing service that is not
// rebuilt. It answers unpaid: a purchase prints that it was not paid and raises nothing.
using System;
using UnityEngine;

public class StoreScript : MonoBehaviour
{
	static bool paidInTest;

	public event Action<string> OnSuccessfullPurchase_Event;

	/// <summary>Only a test's own call may make purchases pay; the host never calls this.</summary>
	public static void PayPurchasesInTest(bool paid)
	{
		paidInTest = paid;
	}

	public void PurchaseProduct(string productId)
	{
		Debug.Log("billing stand-in: purchase " + productId + (paidInTest ? " paid (test)" : " not paid"));
		if (paidInTest && OnSuccessfullPurchase_Event != null)
			OnSuccessfullPurchase_Event(productId);
	}

	public void ConsumeProduct(string productId)
	{
		Debug.Log("billing stand-in: consume " + productId);
	}
}
