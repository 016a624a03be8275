/// <summary>
/// The game's events, states, scenes and switches.
/// </summary>
public class GamesEvent {
	/// <summary>
	/// Program and the tests add a listener to every member, so each one that is dispatched gets
	/// printed or recorded.
	/// </summary>
	public enum GameEvents {
		CHECK_TAKE_WIN,
		CHECK_SPIN,
		STOP_ALL_REEL,
		CANCEL_SHOW_WIN,
		START_PLAY_FREE_GAME,
		CHANGE_BET,
		MAX_BET,
		CHANGE_TO_DENOM,
		CHANGE_DENOM,
		CHANGE_CREDIT,
		CHANGE_AUTO_SWITCH,
		CHANGE_TO_GAMBLE,
		CREATE_HELP,
		RETURN_TO_BASE_GAME_FROM_HELP,
		FIRST_TIME_TO_GAME_MENU_SCENE,
		TO_GAME_MENU_SCENE,
		ON_HISTORY_MODE,
		TO_CHECK_ACCOUNT,
		ADD_PLAYER_CREDIT,
		WASH_PLAYER_CREDIT,
		BEFORE_FREE_GAME,
		BEFORE_FREE_SELECT,
		BEFORE_SHOW_WIN
	}

	public enum GameStates {
		IDLE_ROUND,
		REEL_ROLLING,
		SHOW_WIN_LINE,
		SHOW_WIN_DONE,
		FREE_GAME,
		DENOM,
		HELP,
		GAME_MENU,
		HISTORY,
		LOCK,
		CASH_OVER,
		HAND_PAY
	}

	public enum GameScenes {
		BASE_GAME,
		FREE_GAME,
		GAME_MENU
	}

	public enum AutoPlayStates {
		AUTO_PLAY_OFF,
		AUTO_PLAY_ON
	}

	/// <summary>
	/// PRESSED while an attendant key-out hold is in progress. The tests then expect Escape to be
	/// ignored while AttendantKeyOut still washes the credits.
	/// </summary>
	public enum AttendantKeyOutState {
		RELEASED,
		PRESSED
	}

	public enum MenuEvents {
		OPEN_MENU
	}
}
