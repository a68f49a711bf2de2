/*
 * Keeps one sprite per page, cloned from a sample and reused across calls; SetCount lays the
 * active sprites out in a centered row, and SetIndex shows one in white and the rest in gray.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuMainIndexer : MonoBehaviour
{
	public Transform itemSampleTrans;

	private List<UISprite> itemList = new List<UISprite>();

	private static Color grayColor = new Color(0.4f, 0.4f, 0.4f);
	public void SetCount(int count)
	{
		// create if needed
		if (itemList.Count < count)
		{
			int addCount = count - itemList.Count;
			for (int i = 0; i < addCount; i ++)
			{
				Transform addItem = GameObject.Instantiate(itemSampleTrans) as Transform;
				addItem.parent = transform;
				addItem.localPosition = new Vector3(0, 0, 0);
				addItem.localEulerAngles = new Vector3(0, 0, 0);
				addItem.localScale = new Vector3(20, 20, 1);
				itemList.Add(addItem.GetComponent<UISprite>());
			}
		}

		// Sprites sit 30 units apart, centered on zero: for a count of 3, gap is 60 and x runs
		// -30, 0, 30.
		float gap = (count - 1) * 30;
		float startX = -gap / 2;
		for (int i = 0; i < itemList.Count; i ++)
		{
			if (i < count)
			{
				itemList[i].gameObject.SetActive(true);
				itemList[i].transform.localPosition = new Vector3(startX, 0, 0);
				startX += 30;
			}
			else
			{
				// Surplus sprites are hidden rather than destroyed, so the list only grows and is
				// reused when the count rises again.
				itemList[i].gameObject.SetActive(false);

			}
		}
	}

	public void SetIndex(int index)
	{
		for (int i = 0; i < itemList.Count; i ++)
		{
			if (i == index)
			{
				itemList[i].color = Color.white;
			}
			else
			{
				itemList[i].color = grayColor;
			}
		}
	}
}
