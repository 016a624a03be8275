/*
 * Before a free game, saves the sequence number, an element-by-element copy of the base-game RNG
 * array and the win line data into the backup fields, then asks for autoplay to be switched on.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class BeforeFreeGameCommand : EventCommand {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher {
		get ;
		set ;
	}

	[Inject]
	public IMathRNG rng {
		get;set;
	} 

	public override void Execute (){
		//+ 備份目前的seqNum
		rng.backupGameSeqNum = rng.gameSeqNum;
		rng.backupGameRNG = new UInt32[rng.baseGameRNG.Length];
		for(byte i=0; i <rng.backupGameRNG.Length; i++) {
			rng.backupGameRNG[i] = rng.baseGameRNG[i];
		}
			
		rng.backupwinLineDatas = rng.winLineDatas;
		dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_AUTO_SWITCH, true); 
	}
}
