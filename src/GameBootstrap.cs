using UnityEngine;

/// <summary>
/// The start: Unity wakes this component on the game's root object, and it creates the game
/// context, whose commands find it there.
/// </summary>
public class GameBootstrap : MonoBehaviour {
	public GameContext context;

	void Awake() {
		context = new GameContext(this);
	}
}
