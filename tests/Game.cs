using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's game time and coroutines are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program as Unity starts it, with the scenes' objects ready, recording each event
/// dispatched but the cabinet buttons.
/// </summary>
class Game {
	public readonly GameContext context = new GameObject().AddComponent<GameBootstrap>().context;
	public readonly List<object> events = new List<object>();
	public IGameState state => context.GetInstance<IGameState>();
	public IGameData data => context.GetInstance<IGameData>();
	public IMathRNG rng => context.GetInstance<IMathRNG>();

	public Game() {
		context.GetInstance<IGameObj>().baseAllObjinitDone = true;
		context.GetInstance<IGameObj>().freeAllObjinitDone = true;
		foreach (Type type in new[] { typeof(GamesEvent.GameEvents), typeof(GamesEvent.MenuEvents),
			typeof(ButtonEvent.ButtonEvents), typeof(ReelEvent.ReelEvents) }) {
			foreach (object name in Enum.GetValues(type)) {
				context.AddListener(name, evt => events.Add(evt.type));
			}
		}
	}

	public void Press(IOButtonEvent.InputButtonEvents button,
		IOButtonEvent.ButtonStatus status = IOButtonEvent.ButtonStatus.PRESSED) {
		context.Dispatch(button, status);
	}
}
