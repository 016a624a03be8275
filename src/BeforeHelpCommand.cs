/*
 * Before help opens, recomputes the double-up win limit in credits from the cent limit and
 * denomination, and reloads the maximum double-up count from the platform setting.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class BeforeHelpCommand : EventCommand {
	
	[Inject]
	public IPlatFormService plat {
		get;set;
	}
	[Inject]
	public IFunctionSetting functionSet {
		get;set;
	}
	[Inject]
	public IGameData game {
		get;set;
	}

	public override void Execute (){
		game.gambleWinLimit = Convert.ToUInt64(Math.Floor(Math.Round(functionSet.MaxDoubleUpCentLimit / Math.Round(game.denom,3),4)));
		game.gambleMaxTimesLimit = (byte)plat.GetDoubleUpTimesLimit(false);
	}
}
