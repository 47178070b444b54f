/// <summary>
/// Enumerations shared across the game: background themes, characters, modes, hittable kinds,
/// items, languages, menu views, stages, timers and turns. Several end in a Count member that is
/// not a real value but gives the number of members before it.
/// </summary>
public enum BackGroundTheme
{
	Desert,
	Jungle,
	Winter,
	Forest,
	Count
}
public enum CharacterType
{
	TaekwonGirl,        // 0
	TaekwonBoy,         // 1
	SoccerPlayer,       // 2
	TennisGirl,         // 3
	FarewellMan,        // 4
	FarewellWoman,      // 5
	MuayThaiGirl,       // 6
	Boxer,              // 7
	AngrySalaryman,     // 8
	KarateMaster,       // 9
	KungfuGirl,         // 10
	GolfGirl,           // 11
	BaseballPlayer,     // 12
	Judge,              // 13
	OL,                 // 14
	TaekwonGirlYellow,  // 15
	TaekwonBoyRed,      // 16
	AngrySalarymanBlack,// 17
	KungfuGirlGreen,    // 18
	/// <summary>
	/// Count (19) sizes PlayerData's skin array, so a new character must go before it.
	/// </summary>
	Count               // 19
}
public enum GameType
{
	OnePlayer,
	TwoPlayer
}
public enum HittableType
{
	Character,
	BreakableBlock,
	ItemBlock,
	UnbreakableBlock,
	Count
}
public enum ItemType
{
	Boom,
	Double,
	Heal,
	Pierce,
	Power,
	Count
}
public enum LanguageType
{
	English,
	Korean,
	Japanese
}
public enum MainViewType{
	Main,
	Shop,
	Skin,
	Setting,
	Difficulty,
	Count
}
public enum MovementType
{
	Loop,
	PingPong
}
public enum StageType
{
	Easy,
	Normal,
	Hard,
	Crazy,
	/// <summary>
	/// PlayerData uses this Count to size its stage-clear array and its load loop.
	/// </summary>
	Count
}
public enum TimerID
{
	Shop,
	Hard,
	Crazy,
	Count
}
public enum TurnType
{
	LeftCharacter,
	RightCharacter,
	Count
}
