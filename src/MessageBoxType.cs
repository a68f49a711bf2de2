/// <summary>
/// Type code that makes MessageBox.ShowWithMsg grant and list rewards.
/// </summary>
public class MessageBoxType
{
	public const int RewardTip = 100;
}
