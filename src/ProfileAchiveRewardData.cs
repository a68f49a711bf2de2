/// <summary>
/// Holds one achievement reward: the achievement's index and type plus three reward slots, each a
/// type name and an amount. MessageBox treats each type as cash, gold, silver or an item name when
/// it is given ToString's output.
/// </summary>
public class ProfileAchiveRewardData
{
	public int achiveIndex;
	public int achiveType;
	public string rwd1Type;
	public int rwd1Info;
	public string rwd2Type;
	public int rwd2Info;
	public string rwd3Type;
	public int rwd3Info;

	public ProfileAchiveRewardData(int achiveIndex, int achiveType, string rwd1Type, int rwd1Info, string rwd2Type, int rwd2Info, string rwd3Type, int rwd3Info)
	{
		this.achiveIndex = achiveIndex;
		this.achiveType = achiveType;
		this.rwd1Type = rwd1Type;
		this.rwd1Info = rwd1Info;
		this.rwd2Type = rwd2Type;
		this.rwd2Info = rwd2Info;
		this.rwd3Type = rwd3Type;
		this.rwd3Info = rwd3Info;
	}

	/// <summary>
	/// The reward string the reward tip takes: "gold,5;cash,1000;grenade,2".
	/// </summary>
	public override string ToString()
	{
		return rwd1Type + "," + rwd1Info + ";" + rwd2Type + "," + rwd2Info + ";" + rwd3Type + "," + rwd3Info;
	}
}
