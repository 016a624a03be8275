/// <summary>
/// The platform's settings: how many double-ups may follow one win.
/// </summary>
public interface IPlatFormService {
	int GetDoubleUpTimesLimit(bool option);
}

public class PlatFormService : IPlatFormService {
	/// <summary>
	/// A plain setting, the same whatever the option.
	/// </summary>
	public int GetDoubleUpTimesLimit(bool option) {
		return 5;
	}
}
