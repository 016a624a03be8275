/*
 * Steps the bet index down for CHANG_BET_CUT and up otherwise, wrapping at both ends of the list,
 * then sets the total bet and dispatches CHANGE_BET, only in an idle round.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api; 

public class ChangeBetCommand : EventCommand {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher {
		get ;
		set ;
	}
	[Inject]
	public IPlatFormService plat {
		get;set;
	}
	[Inject]
	public IGameState state {
		get;set;
	}
	[Inject]
	public IGameData game {
		get;set;
	}

	public override void Execute (){
		if(state.currentState == GamesEvent.GameStates.IDLE_ROUND) { 
			if((ButtonEvent.ButtonEvents)evt.type == ButtonEvent.ButtonEvents.CHANG_BET_CUT) {
				game.betIndex--;		
				// A cut from the first entry wraps to the last; a negative index and a wrapped 255
				// are both treated as below zero.
				if(game.betIndex < 0 || game.betIndex == byte.MaxValue) {
					game.betIndex = (byte)(game.betList.Length-1); 
				}			
			}else {
				game.betIndex++;				
				if(game.betIndex >= game.betList.Length) {
					game.betIndex = 0; 
				}				
			}
			// Total bet is the per-line bet times the line count, e.g. 5 × 25 = 125.
			game.bet = game.betList[game.betIndex] * game.line;
			dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_BET);
		}else if(state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE) {
			dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
		}
	}
}
