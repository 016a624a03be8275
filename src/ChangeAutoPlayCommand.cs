using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;

/// <summary>
/// Switches autoplay on or off, as the flag sent with CHANGE_AUTO_SWITCH says.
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

		if(!(bool)evt.data) {
			state.autoPlayState = GamesEvent.AutoPlayStates.AUTO_PLAY_OFF;
		}else {
			state.autoPlayState = GamesEvent.AutoPlayStates.AUTO_PLAY_ON;
		}
	}
}
