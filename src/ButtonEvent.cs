/// <summary>
/// The events of the game's own buttons.
/// </summary>
public class ButtonEvent {
	public enum ButtonEvents {
		CHANG_BET,
		CHANG_BET_CUT,
		CHANG_DENOM,
		ON_REEL_TOUCH,
		DENOM_BUTTON_CLICKED,
		HELP_BUTTON_CLICKED,
		CHANGE_BUTTON_LIGHT
	}
}
