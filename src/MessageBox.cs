using UnityEngine;

public class MessageBox : MonoBehaviour
{
	public static MessageBox INSTANCE;

	public GameObject rootObj;
	public UILabel msgLabel;

	void Awake()
	{
		INSTANCE = this;
	}

	/// <summary>
	/// A reward tip grants each "name,count" of msg, joined by ';', to the cash, gold or silver or to
	/// the item of that name, saves, and lists what it gave. Other types show msg as it is.
	/// </summary>
	public void ShowWithMsg(int type, int param1, int param2, int param3, string msg)
	{
		rootObj.SetActive(true);
		if (type != MessageBoxType.RewardTip)
		{
			msgLabel.text = msg;
			return;
		}

		string text = "Rewards";
		foreach (string reward in msg.Split(';'))
		{
			string[] pair = reward.Split(',');
			int count = int.Parse(pair[1]);
			if (pair[0].Equals("cash"))
			{
				Profile.cash += count;
			}
			else if (pair[0].Equals("gold"))
			{
				Profile.gold += count;
			}
			else if (pair[0].Equals("silver"))
			{
				Profile.silver += count;
			}
			else
			{
				ProfileItemConfigs.GetItemData(pair[0]).count += count;
			}
			text += "\n" + pair[0] + " x" + count;
		}
		msgLabel.text = text;

		Profile.UpdateBase();
		Profile.UpdateItemAll();
	}

	public void BackClick()
	{
		rootObj.SetActive(false);
	}
}
