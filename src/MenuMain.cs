public class MenuMain : MenuPart
{
	public MenuMainPromotion promotion;

	/// <summary>
	/// Loads the weekend promotion and shows it while it runs.
	/// </summary>
	public void CheckPromotion()
	{
		WeekendPromotionData.Load(PromotionLoadEnd, null);
	}

	private void PromotionLoadEnd()
	{
		if (WeekendPromotionData.isPromoted())
		{
			promotion.Show();
		}
	}
}
