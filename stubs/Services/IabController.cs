// Stand-in for in-app billing. Not the store: every purchase is answered unpaid, nothing is granted.
using UnityEngine;

public class IabController
{
	public static IabController INSTANCE = new IabController();

	public void Purchase(string product, int index)
	{
		Debug.Log("Billing: purchase " + product + " " + index + " requested; billing answered unpaid, nothing granted");
	}
}
