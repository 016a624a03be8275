using System;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class BeforeGambleCommand : EventCommand {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher {
		get ;
		set ;
	}
	[Inject]
	public IMathRNG rng {
		get;set;
	} 
	[Inject]
	public IPlatFormService plat {
		get;set;
	}
	[Inject]
	public IRecoveryGameState recoveryState {
		get;set;
	}
	[Inject]
	public IBaseGameRecovery baseRecovery {
		get;set;
	}
	[Inject]
	public IGambleRecovery gambleRecovery {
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
	/// Prepares a double-up: the whole current win becomes the stake, and the limits and RNG state
	/// are set before play.
	/// </summary>
	public override void Execute (){
		
		rng.sumGambleAmount = rng.sumWinAmount;
		// Converts the cent limit into credits at the current denomination, e.g. a limit of 500 at
		// denom 0.25 gives 2000; rounded to 4 places and floored as when the denomination changes.
		game.gambleWinLimit = Convert.ToUInt64(Math.Floor(Math.Round(functionSet.MaxDoubleUpCentLimit/ Math.Round(game.denom,3),4)));
		game.gambleTimesLimit = game.gambleMaxTimesLimit;

		// Same backup as before free games; the byte counter again limits this to fewer than 256
		// words.
		rng.backupGameRNG = new UInt32[rng.baseGameRNG.Length];
		for(byte i=0; i <rng.backupGameRNG.Length; i++) {
			rng.backupGameRNG[i] = rng.baseGameRNG[i];
		}

		rng.backupwinLineDatas = rng.winLineDatas;
	}
}
