/*
 * Clears the multiplier and times selection flags on the RNG object, so the coming free-game
 * selection starts with neither choice recorded; the other injected services are not touched by
 * Execute.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class BeforeFreeSelectCommand : EventCommand {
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
	public IMathService math {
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
	public IFreeSelectRecovery selectRecovery {
		get;set;
	}

	public override void Execute (){
		rng.haveSelectedMultiplier = false;
		rng.haveSelectedTimes = false;
	}
}
