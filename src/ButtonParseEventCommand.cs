/*
 * Maps each input button event to game events, according to the current game state, scene and
 * autoplay mode. Execute first drops events that must not act now: releases, anything while the
 * attendant key-out is held or the machine is in cash-over or hand-pay, and input before the
 * current scene's objects finish initialising. It then branches on the button type and dispatches
 * one or more events, often a take-win check first. Only the attendant key-out button starts a
 * coroutine, on the context view's GameBootstrap, to detect a two-second hold; the coroutine
 * shares a hash and the key-out state with later presses and releases.
 */
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using System.Collections;
using System;
public class ButtonParseEventCommand : EventCommand {
	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView {
		get;set;
	}

	[Inject]
	public IGameState state {
		get;set;
	}
	[Inject]
	public IGameData game{
		get;set;
	}
	[Inject]
	public IMathRNG rng{
		get;set;
	}
	[Inject]
	public IGameObj objs {
		get;set;
	}
	[Inject]
	public IIOButtons ioBtns {
		get;set;
	}
	[Inject]
	public IJPPoolsData jpPools {
		get;set;
	}

	public override void Execute (){

		// Every input event must carry a ButtonStatus as its data, or this cast throws. Releases
		// are ignored except for AttendantKeyOut, whose release ends a hold further down.
		if((IOButtonEvent.ButtonStatus)evt.data == IOButtonEvent.ButtonStatus.RELEASED &&
			!evt.type.Equals(IOButtonEvent.InputButtonEvents.AttendantKeyOut)) {
			return;
		}	
		// While a key-out hold is under way, every other button is ignored, so nothing else runs
		// before the wash decision.
		if(state.AttendantKeyOutState == GamesEvent.AttendantKeyOutState.PRESSED && 
			!evt.type.Equals(IOButtonEvent.InputButtonEvents.AttendantKeyOut)) {
			return;
		}
		// In cash-over, and in hand-pay below, only the attendant key-out button gets past these
		// checks.
		if(state.currentState == GamesEvent.GameStates.CASH_OVER && 
			!evt.type.Equals(IOButtonEvent.InputButtonEvents.AttendantKeyOut)) {
			return;
		}
		if(state.currentState == GamesEvent.GameStates.HAND_PAY && 
			!evt.type.Equals(IOButtonEvent.InputButtonEvents.AttendantKeyOut)) {
			return;
		}
		// Input is dropped until the current scene's objects report their init as done; the
		// free-game scene has its own flag.
		if(state.currentScene == GamesEvent.GameScenes.BASE_GAME && objs.baseAllObjinitDone == false) {
			return;
		}
		if(state.currentScene == GamesEvent.GameScenes.FREE_GAME && objs.freeAllObjinitDone == false) {
			return;
		}
		// Spin acts by state: begin a round, stop all reels, cut the win show short, or start the
		// free game.
		if (evt.type.Equals(IOButtonEvent.InputButtonEvents.Spin)) { 
			if(state.currentState == GamesEvent.GameStates.IDLE_ROUND || 
				(state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE && 
					state.currentScene == GamesEvent.GameScenes.BASE_GAME)) {
				// The take-win check goes out before the spin check, so a pending win is handled
				// before the next round is requested.
				dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
				
				// A spin is requested only when no jackpot hit is being shown; otherwise only the
				// take-win check is sent.
				if(jpPools.currentShowHit == null) {
					dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_SPIN);	
				}
			}else if(state.currentState == GamesEvent.GameStates.REEL_ROLLING) {
				dispatcher.Dispatch(GamesEvent.GameEvents.STOP_ALL_REEL);
			}else if(state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CANCEL_SHOW_WIN);
			}else if(state.currentState == GamesEvent.GameStates.FREE_GAME && 
				state.currentScene == GamesEvent.GameScenes.FREE_GAME) {
				dispatcher.Dispatch(GamesEvent.GameEvents.START_PLAY_FREE_GAME);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.StopFirstReel)) {
			if(state.currentState == GamesEvent.GameStates.IDLE_ROUND && 
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) { 
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.CHANG_BET_CUT);
			}else if(state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CANCEL_SHOW_WIN);
			}else if (state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
				if(state.currentScene == GamesEvent.GameScenes.BASE_GAME && 
					state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) {
					dispatcher.Dispatch(ButtonEvent.ButtonEvents.CHANG_BET_CUT);
				}
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.StopSecondReel)) {
			if(state.currentState == GamesEvent.GameStates.IDLE_ROUND && 
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) { 
				// Raises the bet, the counterpart of the bet cut on the first stop button.
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.CHANG_BET);
			}else if(state.currentState == GamesEvent.GameStates.REEL_ROLLING) {
				// The number sent with ON_REEL_TOUCH picks the reel: 1 here, then 2, 3 and 4 for
				// the third, fourth and fifth stop buttons.
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, 1);
			}else if(state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CANCEL_SHOW_WIN);
			}else if (state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
				if(state.currentScene == GamesEvent.GameScenes.BASE_GAME && 
					state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) {
					dispatcher.Dispatch(ButtonEvent.ButtonEvents.CHANG_BET);
				}
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.Denom)) {
			// Only an idle round with autoplay off opens the denomination screen directly;
			// DENOM_BUTTON_CLICKED is sent in every handled case.
			if(state.currentState == GamesEvent.GameStates.IDLE_ROUND && 
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) { 
				dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_TO_DENOM);
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.DENOM_BUTTON_CLICKED);
			}else if(state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) { 
				dispatcher.Dispatch(GamesEvent.GameEvents.CANCEL_SHOW_WIN);
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.DENOM_BUTTON_CLICKED);
			}else if (state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE && 
				state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
				// After a base-game win the win is taken in any autoplay mode, but the
				// denomination screen opens only with autoplay off.
				if(state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) {
					dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_TO_DENOM);
				}
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.DENOM_BUTTON_CLICKED);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.StopFifthReel)) { 
			if(state.currentState == GamesEvent.GameStates.REEL_ROLLING) {
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, 4);
			}else if(state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
				if (state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE || 
					state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE) {
					// Double-up is offered once per round, only if at least one double-up is
					// allowed, and only while the win is strictly below the credit limit: with a
					// limit of 2000, a 1999 win may gamble and a 2000 win may not.
					if(game.havePlayGamble == false && game.gambleMaxTimesLimit > 0 && 
						rng.sumWinAmount < game.gambleWinLimit) { 
						dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_TO_GAMBLE);
					}
				} 
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.AutoPlay)) {
			
			// In an idle round or after a finished base-game win show, the button toggles
			// autoplay; switching it on first takes any pending win.
			if(state.currentState == GamesEvent.GameStates.IDLE_ROUND || 
				(state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE && 
					state.currentScene == GamesEvent.GameScenes.BASE_GAME)) {
				if(state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) {
					dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
					dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_AUTO_SWITCH, true); 
				}else {
					dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_AUTO_SWITCH, false);
				}
			}else if(state.currentScene == GamesEvent.GameScenes.BASE_GAME && 
				state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) {
				// During a base-game win show the show is cancelled in either mode, and autoplay
				// is switched off first if it was on.
				if(state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_ON) { 
					dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_AUTO_SWITCH, false);
				}
				dispatcher.Dispatch(GamesEvent.GameEvents.CANCEL_SHOW_WIN);
			}else if(state.currentScene == GamesEvent.GameScenes.BASE_GAME && 
				state.currentState == GamesEvent.GameStates.REEL_ROLLING && 
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_ON) {
				// While base-game reels spin, this button can only switch autoplay off.
				dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_AUTO_SWITCH, false);
			}  
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.Help)) {
			// Help is created only from an idle round without autoplay; from a base-game win it
			// cancels the show or takes the win and sends HELP_BUTTON_CLICKED without CREATE_HELP.
			if(state.currentState == GamesEvent.GameStates.IDLE_ROUND && 
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) { 
				dispatcher.Dispatch(GamesEvent.GameEvents.CREATE_HELP);
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.HELP_BUTTON_CLICKED);
			}else if(state.currentScene == GamesEvent.GameScenes.BASE_GAME && 
				state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CANCEL_SHOW_WIN);
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.HELP_BUTTON_CLICKED);
			}else if(state.currentScene == GamesEvent.GameScenes.BASE_GAME && 
				state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.HELP_BUTTON_CLICKED);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.HelpExit)) {
			// Leaving help is accepted only in the HELP state.
			if(state.currentState == GamesEvent.GameStates.HELP) {  
				dispatcher.Dispatch(GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_HELP);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.MaximumBet)) {
			if((state.currentState == GamesEvent.GameStates.IDLE_ROUND && 
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) || 
				(state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE && 
					state.currentScene == GamesEvent.GameScenes.BASE_GAME)) {
				// The outer test also admits a finished base-game win show with autoplay on, which
				// this check turns into no action, so max bet needs autoplay off.
				if(state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF) {
					dispatcher.Dispatch(GamesEvent.GameEvents.MAX_BET);
				}
			}else if(state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) { 
				dispatcher.Dispatch(GamesEvent.GameEvents.CANCEL_SHOW_WIN);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.OpenHistory)) {
			// History opens only from the game menu state inside the game menu scene.
			if(state.currentState == GamesEvent.GameStates.GAME_MENU && 
				state.currentScene == GamesEvent.GameScenes.GAME_MENU) {
				dispatcher.Dispatch(GamesEvent.GameEvents.ON_HISTORY_MODE);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.StopThirdReel)) { 
			if(state.currentState == GamesEvent.GameStates.REEL_ROLLING) {
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, 2);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.StopFourthReel)) { 
			if(state.currentState == GamesEvent.GameStates.REEL_ROLLING) {
				dispatcher.Dispatch(ButtonEvent.ButtonEvents.ON_REEL_TOUCH, 3);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.AttendantKeyIn)) { 
			// The attendant can add credit only in an idle base-game round with autoplay off.
			if(state.currentState == GamesEvent.GameStates.IDLE_ROUND && 
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF && 
				state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
				dispatcher.Dispatch(GamesEvent.GameEvents.ADD_PLAYER_CREDIT);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.AttendantKeyOut)) {
			// Key-out is handled in cash-over, hand-pay, or an idle base-game round with autoplay
			// off; a press or release in any other state is ignored.
			if(state.currentState == GamesEvent.GameStates.CASH_OVER || 
				state.currentState == GamesEvent.GameStates.HAND_PAY || 
				(state.currentState == GamesEvent.GameStates.IDLE_ROUND && 
					state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF && 
					state.currentScene == GamesEvent.GameScenes.BASE_GAME)){ 

				// A release sets the state to RELEASED, which makes a waiting hold coroutine skip
				// the wash.
				if((IOButtonEvent.ButtonStatus)evt.data == IOButtonEvent.ButtonStatus.RELEASED) {
					state.AttendantKeyOutState = GamesEvent.AttendantKeyOutState.RELEASED;
				}else {
					// Storing this command's hash marks it as the latest press, so an older
					// coroutine still waiting fails its hash check. StartCoroutine belongs to
					// MonoBehaviour, so the coroutine runs on the context view's GameBootstrap
					// component.
					ioBtns.AttendantKeyOutEventHash = GetHashCode();
					contextView.GetComponent<GameBootstrap>().StartCoroutine(attendantKeyOutHold());
				} 
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.SettingMenu)) {
			// From an idle or locked base game with autoplay off, the first-time event is sent
			// before the scene change; from history inside the menu only the scene change is sent.
			if((state.currentState == GamesEvent.GameStates.IDLE_ROUND || 
				state.currentState == GamesEvent.GameStates.LOCK)  &&  
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF && 
				state.currentScene == GamesEvent.GameScenes.BASE_GAME ) {
				dispatcher.Dispatch(GamesEvent.GameEvents.FIRST_TIME_TO_GAME_MENU_SCENE);
				dispatcher.Dispatch(GamesEvent.GameEvents.TO_GAME_MENU_SCENE); 
			}else if (state.currentState == GamesEvent.GameStates.HISTORY && 
				state.currentScene == GamesEvent.GameScenes.GAME_MENU) {
				dispatcher.Dispatch(GamesEvent.GameEvents.TO_GAME_MENU_SCENE);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.CheckAccount)) {
			// Account checking uses the same entry conditions as the settings menu.
			if((state.currentState == GamesEvent.GameStates.IDLE_ROUND || 
				state.currentState == GamesEvent.GameStates.LOCK)  &&  
				state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_OFF && 
				state.currentScene == GamesEvent.GameScenes.BASE_GAME ) {
				dispatcher.Dispatch(GamesEvent.GameEvents.TO_CHECK_ACCOUNT);
			}
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.Escape)) {
			// Escape opens the menu in any state that passed the guards at the top.
			dispatcher.Dispatch(GamesEvent.MenuEvents.OPEN_MENU);
		}else if(evt.type.Equals(IOButtonEvent.InputButtonEvents.BigWinOff)) {
			// Big-win-off only cuts short a base-game win show.
			if(state.currentScene == GamesEvent.GameScenes.BASE_GAME && 
				state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE) {
				dispatcher.Dispatch(GamesEvent.GameEvents.CANCEL_SHOW_WIN);	
			}
		}
	}
	
	/// <summary>
	/// Marks the key-out as held, waits two seconds, then washes the player's credit if the hold
	/// was neither released nor replaced by a newer press.
	/// </summary>
	IEnumerator attendantKeyOutHold() {
		state.AttendantKeyOutState = GamesEvent.AttendantKeyOutState.PRESSED; 
		// The hold is timed in real time, so a paused or sped-up game (timeScale) does not change it.
		yield return new WaitForSecondsRealtime(2.0f);
		// Both tests are needed: the hash rules out a stale coroutine from an earlier press, and
		// the state rules out a press released within the two seconds.
		if(GetHashCode() == ioBtns.AttendantKeyOutEventHash && 
			state.AttendantKeyOutState == GamesEvent.AttendantKeyOutState.PRESSED ) {
 			dispatcher.Dispatch(GamesEvent.GameEvents.WASH_PLAYER_CREDIT);
		} 
	} 
}
