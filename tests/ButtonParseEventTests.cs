/*
 * Drives the cabinet-button command through Game.Press and checks which game events each button
 * produces, given the state, scene, readiness flags, jackpot display and double-up data set
 * beforehand. Game records no button events itself, so an empty list means the press produced
 * nothing. The key-out tests move time forward with Time.Pass, which resumes waiting coroutines.
 */
using UnityEngine;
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

	/// <summary>
	/// With a jackpot on screen in an idle base game, only CHECK_TAKE_WIN is expected, without the
	/// CHECK_SPIN of the plain case. A free game starts on Spin, and SHOW_WIN_DONE in the free-game
	/// scene gives no event.
	/// </summary>
	[Theory]
	[InlineData(GameStates.IDLE_ROUND, GameScenes.BASE_GAME, true, new object[] { GameEvents.CHECK_TAKE_WIN })]
	[InlineData(GameStates.REEL_ROLLING, GameScenes.BASE_GAME, false, new object[] { GameEvents.STOP_ALL_REEL })]
	[InlineData(GameStates.SHOW_WIN_LINE, GameScenes.BASE_GAME, false, new object[] { GameEvents.CANCEL_SHOW_WIN })]
	[InlineData(GameStates.FREE_GAME, GameScenes.FREE_GAME, false, new object[] { GameEvents.START_PLAY_FREE_GAME })]
	[InlineData(GameStates.SHOW_WIN_DONE, GameScenes.FREE_GAME, false, new object[0])]
	public void SpinActsByStateSceneAndJackpotOnScreen(GameStates state, GameScenes scene, bool jackpotOnScreen, object[] expected) {
		Game game = new Game();
		game.state.currentState = state;
		game.state.currentScene = scene;
		game.context.GetInstance<IJPPoolsData>().currentShowHit = jackpotOnScreen ? new object() : null;
		game.Press(InputButtonEvents.Spin);
		Assert.Equal(expected, game.events);
	}

	/// <summary>
	/// A release is expected to do nothing even when both scenes are ready. A press is expected to
	/// do nothing in either scene while that scene's objects are not ready. Spin and Escape are
	/// both tried in the FREE_GAME state.
	/// </summary>
	[Theory]
	[InlineData(ButtonStatus.RELEASED, GameScenes.BASE_GAME, true)]
	[InlineData(ButtonStatus.PRESSED, GameScenes.BASE_GAME, false)]
	[InlineData(ButtonStatus.PRESSED, GameScenes.FREE_GAME, false)]
	public void ReleasesAndPressesBeforeTheSceneIsReadyDoNothing(ButtonStatus status, GameScenes scene, bool ready) {
		Game game = new Game();
		game.state.currentState = GameStates.FREE_GAME;
		game.state.currentScene = scene;
		game.context.GetInstance<IGameObj>().baseAllObjinitDone = ready;
		game.context.GetInstance<IGameObj>().freeAllObjinitDone = ready;
		game.Press(InputButtonEvents.Spin, status);
		game.Press(InputButtonEvents.Escape, status);
		Assert.Empty(game.events);
	}

	/// <summary>
	/// Each row is one way of blocking: a key-out already held in an idle game, or the CASH_OVER or
	/// HAND_PAY state. Escape is ignored in all three, yet AttendantKeyOut held for two seconds
	/// still washes the credits.
	/// </summary>
	[Theory]
	[InlineData(GameStates.IDLE_ROUND, AttendantKeyOutState.PRESSED)]
	[InlineData(GameStates.CASH_OVER, AttendantKeyOutState.RELEASED)]
	[InlineData(GameStates.HAND_PAY, AttendantKeyOutState.RELEASED)]
	public void DuringAKeyOutHoldCashOverOrHandPayOnlyAttendantKeyOutActs(GameStates state, AttendantKeyOutState keyOut) {
		Game game = new Game();
		game.state.currentState = state;
		game.state.AttendantKeyOutState = keyOut;
		game.Press(InputButtonEvents.Escape);
		Assert.Empty(game.events);
		game.Press(InputButtonEvents.AttendantKeyOut);
		Time.Pass(2);
		Assert.Equal(new object[] { GameEvents.WASH_PLAYER_CREDIT }, game.events);
	}

	[Fact]
	public void KeyOutHeldTwoSecondsWashesTheCredits() {
		Game game = new Game();
		game.Press(InputButtonEvents.AttendantKeyOut);
		// Time.realtimeSinceStartup is static and never reset between tests, so only the
		// differences matter here. One second is short of the hold, and the second Pass reaches
		// two seconds.
		Time.Pass(1);
		Assert.Empty(game.events);
		Time.Pass(1);
		Assert.Equal(new object[] { GameEvents.WASH_PLAYER_CREDIT }, game.events);
	}

	[Fact]
	public void KeyOutReleasedBeforeTwoSecondsWashesNothing() {
		Game game = new Game();
		game.Press(InputButtonEvents.AttendantKeyOut);
		Time.Pass(1);
		game.Press(InputButtonEvents.AttendantKeyOut, ButtonStatus.RELEASED);
		Time.Pass(2);
		Assert.Empty(game.events);
	}

	[Fact]
	public void KeyOutPressedTwiceWashesOnceTwoSecondsAfterTheNewerPress() {
		Game game = new Game();
		game.Press(InputButtonEvents.AttendantKeyOut);
		Time.Pass(1);
		// The first press's two seconds end at the next Pass, yet nothing is washed. The newer
		// press ends at three seconds, which the final Pass(2) crosses, and exactly one wash is
		// recorded.
		game.Press(InputButtonEvents.AttendantKeyOut);
		Time.Pass(1);
		Assert.Empty(game.events);
		Time.Pass(2);
		Assert.Equal(new object[] { GameEvents.WASH_PLAYER_CREDIT }, game.events);
	}

	/// <summary>
	/// Double-up is expected only when no gamble has been played, the times limit is above zero and
	/// the win is below gambleWinLimit. A win of 1999 against a limit of 2000 is offered; 2000,
	/// equal to the limit, is not.
	/// </summary>
	[Theory]
	[InlineData(false, 5, 1999, true)]
	[InlineData(true, 5, 1999, false)]
	[InlineData(false, 0, 1999, false)]
	[InlineData(false, 5, 2000, false)]
	public void StopFifthReelOffersDoubleUpOnceWithATimesLimitAndAWinUnderTheLimit(bool played, byte timesLimit, ulong win, bool offered) {
		Game game = new Game();
		game.state.currentState = GameStates.SHOW_WIN_DONE;
		game.data.havePlayGamble = played;
		game.data.gambleMaxTimesLimit = timesLimit;
		game.data.gambleWinLimit = 2000;
		game.rng.sumWinAmount = win;
		game.Press(InputButtonEvents.StopFifthReel);
		Assert.Equal(offered, game.events.Contains(GameEvents.CHANGE_TO_GAMBLE));
	}
}
