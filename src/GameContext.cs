/*
 * Builds the game's container at start-up. Each Bind creates one instance of the class at once and
 * stores it under the interface, so every command and every GetInstance call shares that object.
 * Each BindCommand maps an event value to a command type, and Dispatch creates a fresh command of
 * that type after the event's listeners have run. Every interface a command injects has to be
 * bound here, because Dispatch looks up the binding by type and throws KeyNotFoundException if it
 * is missing.
 */
using System;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Binds each model and service to one instance of its class, and each event to its command.
/// </summary>
public class GameContext : Context {
	public GameContext(MonoBehaviour view) : base(view) {
		Bind<IGameState, GameState>();
		Bind<IGameData, GameData>();
		Bind<IMathRNG, MathRNG>();
		Bind<IGameObj, GameObj>();
		Bind<IIOButtons, IOButtons>();
		Bind<IJPPoolsData, JPPoolsData>();
		Bind<IFunctionSetting, FunctionSetting>();
		Bind<IPlatFormService, PlatFormService>();
		Bind<IMathService, MathService>();
		Bind<IRecoveryGameState, RecoveryGameState>();
		Bind<IBaseGameRecovery, BaseGameRecovery>();
		Bind<IGambleRecovery, GambleRecovery>();
		Bind<IFreeSelectRecovery, FreeSelectRecovery>();

		// Every cabinet button, pressed or released, goes to the same parsing command, and the
		// button status travels as the event's data.
		foreach (object button in Enum.GetValues(typeof(IOButtonEvent.InputButtonEvents))) {
			BindCommand<ButtonParseEventCommand>(button);
		}
		// Both bet steps share one command. The tests expect CHANG_BET to step up and
		// CHANG_BET_CUT to step down, wrapping at each end. A later BindCommand on the same event
		// would replace the earlier one, since commands are kept in a dictionary.
		BindCommand<ChangeBetCommand>(ButtonEvent.ButtonEvents.CHANG_BET);
		BindCommand<ChangeBetCommand>(ButtonEvent.ButtonEvents.CHANG_BET_CUT);
		BindCommand<ChangeAutoPlayCommand>(GamesEvent.GameEvents.CHANGE_AUTO_SWITCH);
		BindCommand<ChangeDenomCommand>(ButtonEvent.ButtonEvents.CHANG_DENOM);
		BindCommand<BeforeFreeGameCommand>(GamesEvent.GameEvents.BEFORE_FREE_GAME);
		BindCommand<BeforeFreeSelectCommand>(GamesEvent.GameEvents.BEFORE_FREE_SELECT);
		BindCommand<BeforeGambleCommand>(GamesEvent.GameEvents.CHANGE_TO_GAMBLE);
		BindCommand<BeforeHelpCommand>(GamesEvent.GameEvents.CREATE_HELP);
		BindCommand<BeforeGameMenuCommand>(GamesEvent.GameEvents.TO_GAME_MENU_SCENE);
		BindCommand<BeforeShowWinCommand>(GamesEvent.GameEvents.BEFORE_SHOW_WIN);
		BindCommand<ChangeButtonLightCommand>(ButtonEvent.ButtonEvents.CHANGE_BUTTON_LIGHT);
	}
}
