/*
 * Puts Unity's time scale back to normal speed before the game menu.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class BeforeGameMenuCommand : EventCommand{
	
	public override void Execute (){
		Time.timeScale = 1.0f;
	}
}
