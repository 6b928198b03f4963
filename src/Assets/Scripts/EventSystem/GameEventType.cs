/// <summary>
/// String keys for game events; the dispatcher matches these exact strings, so two constants with
/// the same value would share listeners.
/// </summary>
public class GameEventType
{
	public GameEventType ()
	{
	}
	public const string LEVEL_UP="level_up";
	public const string SCORE_ANIM="score_anim";
	public const string GAME_OVER="game_over";
	public const string SHAKE="game_over_shake";
	public const string REVIVE="revive";
	public const string SAVE_ME="save_me";
	public const string RESULT="result";
	public const string TIPS="tips";
}
