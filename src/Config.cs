/// <summary>
/// The current match's choices, carried from the menu through the select screen into the match,
/// and the game's prices and rewards.
/// </summary>
public class Config
{
	public static GameType gameType = GameType.OnePlayer;
	public static StageType stageType = StageType.Easy;
	public static BackGroundTheme theme = BackGroundTheme.Desert;
	public static CharacterType player1CharType = CharacterType.TaekwonGirl;
	public static CharacterType player2CharType = CharacterType.TaekwonGirl;

	/// <summary>
	/// Indexed by CharacterType. Index 0 is owned from the start and the four bosses, 15 to 18, are
	/// not on sale.
	/// </summary>
	public static int[] skinPrice = {
		0, 300, 300, 500, 800, 800, 1000, 1000, 1500, 1500, 2000, 2000, 2500, 3000, 5000,
		0, 0, 0, 0
	};

	/// <summary>
	/// Indexed by StageType. A first clear pays stageRewardFirst once; later clears pay stageReward.
	/// </summary>
	public static int[] stageReward = { 10, 20, 40, 60 };
	public static int[] stageRewardFirst = { 50, 100, 200, 300 };
	/// <summary>
	/// Crazy's reward grows by this per Crazy clear, up to crazyRewardMax.
	/// </summary>
	public static int crazyRewardBonus = 5;
	public static int crazyRewardMax = 100;

	/// <summary>
	/// Gold to lift the Hard and Crazy lockouts at once.
	/// </summary>
	public static int hardCost = 100;
	public static int crazyCost = 200;
}
