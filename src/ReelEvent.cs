/// <summary>
/// The events of the reels.
/// </summary>
public class ReelEvent {
	public enum ReelEvents {
		START_SHOW_WIN_LINE
	}
}
