using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;

/// <summary>
/// Flips autoplay on and off; the event data is ignored, so the on or off flag sent with
/// CHANGE_AUTO_SWITCH has no effect here.
/// </summary>
public class ChangeAutoPlayCommand : EventCommand {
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

	public override void Execute (){

		if(state.autoPlayState == GamesEvent.AutoPlayStates.AUTO_PLAY_ON) {
			state.autoPlayState = GamesEvent.AutoPlayStates.AUTO_PLAY_OFF;
		}else {
			state.autoPlayState = GamesEvent.AutoPlayStates.AUTO_PLAY_ON;
		}
	}
}
