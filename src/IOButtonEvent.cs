/// <summary>
/// The cabinet's buttons; each press and release is dispatched with its ButtonStatus as data.
/// </summary>
public class IOButtonEvent {
	public enum InputButtonEvents {
		Spin,
		StopFirstReel,
		StopSecondReel,
		StopThirdReel,
		StopFourthReel,
		StopFifthReel,
		Denom,
		AutoPlay,
		Help,
		HelpExit,
		MaximumBet,
		OpenHistory,
		AttendantKeyIn,
		AttendantKeyOut,
		SettingMenu,
		CheckAccount,
		Escape,
		BigWinOff
	}

	public enum ButtonStatus {
		PRESSED,
		RELEASED
	}
}
