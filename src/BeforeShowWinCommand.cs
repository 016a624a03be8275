/*
 * Before wins are shown, dispatches START_SHOW_WIN_LINE on the context dispatcher so the win-line
 * display can begin; it changes no state itself.
 */
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using UnityEngine.UI;
using DG.Tweening;
using strange.extensions.command.api;
using strange.extensions.mediation.api;

public class BeforeShowWinCommand : EventCommand {
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher {
		get ;
		set ;
	}
	public override void Execute (){
		
		dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE); 
	}
}
