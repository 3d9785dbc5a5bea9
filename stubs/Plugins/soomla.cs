// Stand-in for the billing plugin on the object "soomla": it answers unpaid and sends nothing back.
// Only a test sets paid, which lets the purchase through.
using UnityEngine;

public class soomla : MonoBehaviour
{
	public static bool paid;

	public void buy()
	{
		if (!paid)
		{
			Debug.Log("soomla: purchase not paid");
			return;
		}
		GameObject.Find("Canvas").SendMessage("buyCoin");
	}
}
