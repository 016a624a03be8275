using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using System;

public class ChangeDenomCommand : EventCommand {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher {
		get ;
		set ;
	}
	[Inject]
	public IGameState state {
		get;set;
	}
	[Inject]
	public IGameData game {
		get;set;
	}
	[Inject]
	public IFunctionSetting functionSet {
		get;set;
	}

	/// <summary>
	/// Applies only while the denomination screen is open; the event data is the index into the
	/// configured denominations.
	/// </summary>
	public override void Execute (){
		if(state.currentState != GamesEvent.GameStates.DENOM) {
			return;
		}
		game.denomIndex = (byte)evt.data;  
		game.denom = functionSet.Denom[game.denomIndex];
		// Credits are cash divided by denom, rounded to 4 places and then floored, e.g. 10.00 at
		// 0.03 gives 333.3333, so 333 credits; the rounding keeps float error such as 99.99999
		// from dropping a whole credit.
		game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash/Math.Round(game.denom,3),4)));
		// The double-up limit in credits is the cent limit divided by denom, rounded and floored
		// the same way, so it never exceeds the cent limit.
		game.gambleWinLimit = Convert.ToUInt64(Math.Floor(Math.Round(functionSet.MaxDoubleUpCentLimit/Math.Round(game.denom,3),4)));
		dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_DENOM);
		dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_CREDIT);
	}
}
