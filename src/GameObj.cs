/// <summary>
/// Whether the objects of the base and the free-game scene are ready.
/// </summary>
public interface IGameObj {
	bool baseAllObjinitDone { get;set; }
	bool freeAllObjinitDone { get;set; }
}

public class GameObj : IGameObj {
	public bool baseAllObjinitDone { get;set; }
	public bool freeAllObjinitDone { get;set; }
}
