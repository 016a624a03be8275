/*
 * Dispatches each bound command's event straight into a fresh Game and checks the models it
 * changes and the events it sends on. The recorded list starts with the dispatched event itself,
 * because listeners run before the command, followed by what the command dispatched, in order.
 */
using UnityEngine;
using Xunit;
using static GamesEvent;

public class CommandTests {
	[Fact]
	public void ChangeBetStepsUpAndSetsTheTotalBet() {
		Game game = new Game();
		game.context.Dispatch(ButtonEvent.ButtonEvents.CHANG_BET);
		Assert.Equal(1, game.data.betIndex);
		// betIndex 0 steps to 1, and betList[1] = 2 times 25 lines gives a bet of 50.
		Assert.Equal(2u * 25, game.data.bet);
		Assert.Equal(new object[] { ButtonEvent.ButtonEvents.CHANG_BET, GameEvents.CHANGE_BET }, game.events);
	}

	/// <summary>
	/// There are five bet steps, indices 0 to 4: cutting below 0 wraps to 4, and stepping past 4
	/// wraps to 0.
	/// </summary>
	[Theory]
	[InlineData(ButtonEvent.ButtonEvents.CHANG_BET_CUT, 0, 4)]
	[InlineData(ButtonEvent.ButtonEvents.CHANG_BET, 4, 0)]
	public void ChangeBetWrapsAtBothEnds(ButtonEvent.ButtonEvents step, byte from, byte to) {
		Game game = new Game();
		game.data.betIndex = from;
		game.context.Dispatch(step);
		Assert.Equal(to, game.data.betIndex);
	}

	/// <summary>
	/// After a finished win, the bet button is expected to collect the win instead, leaving
	/// betIndex at 0.
	/// </summary>
	[Fact]
	public void ChangeBetAfterAWinOnlyCollectsIt() {
		Game game = new Game();
		game.state.currentState = GameStates.SHOW_WIN_DONE;
		game.context.Dispatch(ButtonEvent.ButtonEvents.CHANG_BET);
		Assert.Equal(0, game.data.betIndex);
		Assert.Equal(new object[] { ButtonEvent.ButtonEvents.CHANG_BET, GameEvents.CHECK_TAKE_WIN }, game.events);
	}

	/// <summary>
	/// The event's data is a bool: true turns autoplay on and false turns it off.
	/// </summary>
	[Fact]
	public void ChangeAutoPlaySwitchesAsTheFlagSays() {
		Game game = new Game();
		game.context.Dispatch(GameEvents.CHANGE_AUTO_SWITCH, true);
		Assert.Equal(AutoPlayStates.AUTO_PLAY_ON, game.state.autoPlayState);
		game.context.Dispatch(GameEvents.CHANGE_AUTO_SWITCH, false);
		Assert.Equal(AutoPlayStates.AUTO_PLAY_OFF, game.state.autoPlayState);
	}

	/// <summary>
	/// Index 4 of FunctionSetting.Denom is 0.25. Cash of 10.10 / 0.25 = 40.4 credits, floored to
	/// 40. The expected limit of 2000 equals MaxDoubleUpCentLimit 500 divided by 0.25.
	/// </summary>
	[Fact]
	public void ChangeDenomSetsTheFlooredCreditsAndTheDoubleUpLimit() {
		Game game = new Game();
		game.state.currentState = GameStates.DENOM;
		game.data.cash = 10.10;
		game.context.Dispatch(ButtonEvent.ButtonEvents.CHANG_DENOM, (byte)4);
		Assert.Equal(0.25, game.data.denom);
		Assert.Equal(40, game.data.credit);
		Assert.Equal(2000u, game.data.gambleWinLimit);
		Assert.Equal(new object[] { ButtonEvent.ButtonEvents.CHANG_DENOM, GameEvents.CHANGE_DENOM, GameEvents.CHANGE_CREDIT }, game.events);
	}

	/// <summary>
	/// Index 3 is 0.1, and 0.3 / 0.1 in doubles is 2.9999999999999996, so a plain floor would give
	/// 2; the test expects 3.
	/// </summary>
	[Fact]
	public void ChangeDenomKeepsAWholeCreditThatFloatErrorWouldDrop() {
		Game game = new Game();
		game.state.currentState = GameStates.DENOM;
		game.data.cash = 0.3;
		game.context.Dispatch(ButtonEvent.ButtonEvents.CHANG_DENOM, (byte)3);
		Assert.Equal(3, game.data.credit);
	}

	/// <summary>
	/// Outside the DENOM state the denomination stays 0.01 and no further event follows.
	/// </summary>
	[Fact]
	public void ChangeDenomOutsideTheDenominationScreenDoesNothing() {
		Game game = new Game();
		game.context.Dispatch(ButtonEvent.ButtonEvents.CHANG_DENOM, (byte)4);
		Assert.Equal(0.01, game.data.denom);
		Assert.Equal(new object[] { ButtonEvent.ButtonEvents.CHANG_DENOM }, game.events);
	}

	/// <summary>
	/// gameSeqNum 7 is expected in backupGameSeqNum, the win-line list is expected to be shared by
	/// reference, and autoplay is expected to be on after the free-game start.
	/// </summary>
	[Fact]
	public void BeforeFreeGameKeepsTheSequenceNumberAndWinLinesAndTurnsAutoplayOn() {
		Game game = new Game();
		game.rng.gameSeqNum = 7;
		game.context.Dispatch(GameEvents.BEFORE_FREE_GAME);
		Assert.Equal(7u, game.rng.backupGameSeqNum);
		Assert.Same(game.rng.winLineDatas, game.rng.backupwinLineDatas);
		Assert.Equal(AutoPlayStates.AUTO_PLAY_ON, game.state.autoPlayState);
	}

	/// <summary>
	/// After an AutoPlay press, the free-game start is still expected to leave autoplay on.
	/// </summary>
	[Fact]
	public void FreeGamesKeepAutoplayOnWhenItWasOn() {
		Game game = new Game();
		game.Press(IOButtonEvent.InputButtonEvents.AutoPlay);
		game.context.Dispatch(GameEvents.BEFORE_FREE_GAME);
		Assert.Equal(AutoPlayStates.AUTO_PLAY_ON, game.state.autoPlayState);
	}

	/// <summary>
	/// Changing baseGameRNG[0] after the backup must leave backupGameRNG at 1, 2, 3, so both
	/// commands are expected to copy the array.
	/// </summary>
	[Theory]
	[InlineData(GameEvents.BEFORE_FREE_GAME)]
	[InlineData(GameEvents.CHANGE_TO_GAMBLE)]
	public void TheRngBackupIsASeparateCopy(GameEvents before) {
		Game game = new Game();
		game.rng.baseGameRNG = new uint[] { 1, 2, 3 };
		game.context.Dispatch(before);
		game.rng.baseGameRNG[0] = 9;
		Assert.Equal(new uint[] { 1, 2, 3 }, game.rng.backupGameRNG);
	}

	[Fact]
	public void BeforeFreeSelectClearsBothChoices() {
		Game game = new Game();
		game.rng.haveSelectedMultiplier = true;
		game.rng.haveSelectedTimes = true;
		game.context.Dispatch(GameEvents.BEFORE_FREE_SELECT);
		Assert.False(game.rng.haveSelectedMultiplier || game.rng.haveSelectedTimes);
	}

	/// <summary>
	/// A win of 40 is staked whole. The limit is 500 / 0.25 = 2000, and gambleTimesLimit starts
	/// from gambleMaxTimesLimit's 5.
	/// </summary>
	[Fact]
	public void BeforeGambleStakesTheWinAndSetsTheLimits() {
		Game game = new Game();
		game.data.denom = 0.25;
		game.data.gambleMaxTimesLimit = 5;
		game.rng.sumWinAmount = 40;
		game.context.Dispatch(GameEvents.CHANGE_TO_GAMBLE);
		Assert.Equal(40u, game.rng.sumGambleAmount);
		Assert.Equal(2000u, game.data.gambleWinLimit);
		Assert.Equal(5, game.data.gambleTimesLimit);
		Assert.Same(game.rng.winLineDatas, game.rng.backupwinLineDatas);
	}

	/// <summary>
	/// Help fills both double-up limits: 500 / 0.25 = 2000 from FunctionSetting, and 5 from
	/// PlatFormService.GetDoubleUpTimesLimit.
	/// </summary>
	[Fact]
	public void BeforeHelpTakesTheDoubleUpLimitsFromTheSettingsAndThePlatform() {
		Game game = new Game();
		game.data.denom = 0.25;
		game.context.Dispatch(GameEvents.CREATE_HELP);
		Assert.Equal(2000u, game.data.gambleWinLimit);
		Assert.Equal(5, game.data.gambleMaxTimesLimit);
	}

	/// <summary>
	/// Time.timeScale is static, so the test sets it to 0 itself before making the Game; the
	/// command is expected to put it back to 1.
	/// </summary>
	[Fact]
	public void BeforeGameMenuRestoresNormalSpeed() {
		Time.timeScale = 0;
		new Game().context.Dispatch(GameEvents.TO_GAME_MENU_SCENE);
		Assert.Equal(1.0f, Time.timeScale);
	}

	/// <summary>
	/// The show-win command is expected to hand over to the reels by dispatching
	/// START_SHOW_WIN_LINE.
	/// </summary>
	[Fact]
	public void BeforeShowWinStartsTheWinLines() {
		Game game = new Game();
		game.context.Dispatch(GameEvents.BEFORE_SHOW_WIN);
		Assert.Equal(new object[] { GameEvents.BEFORE_SHOW_WIN, ReelEvent.ReelEvents.START_SHOW_WIN_LINE }, game.events);
	}

	/// <summary>
	/// Only the dispatched event itself is recorded, since the command sends nothing on.
	/// </summary>
	[Fact]
	public void ChangeButtonLightDoesNothing() {
		Game game = new Game();
		game.context.Dispatch(ButtonEvent.ButtonEvents.CHANGE_BUTTON_LIGHT);
		Assert.Equal(new object[] { ButtonEvent.ButtonEvents.CHANGE_BUTTON_LIGHT }, game.events);
	}
}
