using Xunit;
using static GamesEvent;
using static IOButtonEvent;

public class ButtonParseEventTests {
	[Fact]
	public void SpinInAnIdleBaseGameCollectsTheWinThenSpins() {
		Game game = new Game();
		game.Press(InputButtonEvents.Spin);
		Assert.Equal(new object[] { GameEvents.CHECK_TAKE_WIN, GameEvents.CHECK_SPIN }, game.events);
	}
}
