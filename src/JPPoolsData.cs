/// <summary>
/// The jackpot hit on screen, null while there is none.
/// </summary>
public interface IJPPoolsData {
	object currentShowHit { get;set; }
}

public class JPPoolsData : IJPPoolsData {
	public object currentShowHit { get;set; }
}
