/*
 * Does nothing, because Execute has an empty body.
 */
using strange.extensions.command.impl;

public class ChangeButtonLightCommand : EventCommand{
	public override void Execute (){  
	}
}
