/// <summary>
/// The cabinet buttons' own state: which press of AttendantKeyOut holds the key-out timer.
/// </summary>
public interface IIOButtons {
	int AttendantKeyOutEventHash { get;set; }
}

public class IOButtons : IIOButtons {
	public int AttendantKeyOutEventHash { get;set; }
}
