using Xunit;
using static GamesEvent;

public class CommandTests {
	[Fact]
	public void FreeGamesKeepAutoplayOnWhenItWasOn() {
		Game game = new Game();
		game.Press(IOButtonEvent.InputButtonEvents.AutoPlay);
		game.context.Dispatch(GameEvents.BEFORE_FREE_GAME);
		Assert.Equal(AutoPlayStates.AUTO_PLAY_ON, game.Get<IGameState>().autoPlayState);
	}
}
