/// <summary>
/// Where the game is: its state and scene, which the rest of the game sets, autoplay and the
/// attendant key-out hold.
/// </summary>
public interface IGameState {
	GamesEvent.GameStates currentState { get;set; }
	GamesEvent.GameScenes currentScene { get;set; }
	GamesEvent.AutoPlayStates autoPlayState { get;set; }
	GamesEvent.AttendantKeyOutState AttendantKeyOutState { get;set; }
}

public class GameState : IGameState {
	public GamesEvent.GameStates currentState { get;set; } = GamesEvent.GameStates.IDLE_ROUND;
	public GamesEvent.GameScenes currentScene { get;set; } = GamesEvent.GameScenes.BASE_GAME;
	public GamesEvent.AutoPlayStates autoPlayState { get;set; } = GamesEvent.AutoPlayStates.AUTO_PLAY_OFF;
	public GamesEvent.AttendantKeyOutState AttendantKeyOutState { get;set; } = GamesEvent.AttendantKeyOutState.RELEASED;
}
