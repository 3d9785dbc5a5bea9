using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two coin counters, each shown in a text object found by name at start.
/// </summary>
public class hudManager : MonoBehaviour
{
	Text coinText;
	Text coinText2;
	
	public int coin1;
	public int coin2;


	void Start ()
	{
		coinText = GameObject.Find("coinText").GetComponent(typeof(Text)) as Text;
		coinText2 = GameObject.Find("coinText2").GetComponent(typeof(Text)) as Text;
	}

	public void getCoin1 ()
	{
		coin1++;
		coinText.text = "" + coin1;
	}
	public void getCoin2 ()
	{
		coin2++;
		coinText2.text = "" + coin2;
	}

	/// <summary>
	/// Adds several coins at once; a negative count lowers the total.
	/// </summary>
	public void getCoin1s (int count)
	{
		coin1 = coin1 + count;
		coinText.text = "" + coin1;
	}

}
