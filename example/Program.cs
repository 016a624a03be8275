// Plays Unity's part for the game's scripts: makes the root object with GameBootstrap, marks the
// scenes' objects ready, and reads lines from standard input: a cabinet button (`Spin`, or
// `Spin released`), an event with an optional byte or bool (`CHANG_DENOM 2`), `state NAME` or
// `scene NAME` as the rest of the game would set them, or `wait SECONDS` of real time. It prints
// each event dispatched, and after each line the values that the commands change.
using System;
using UnityEngine;

GameContext context = new GameObject().AddComponent<GameBootstrap>().context;
IGameState state = context.GetInstance<IGameState>();
IGameData game = context.GetInstance<IGameData>();
IMathRNG rng = context.GetInstance<IMathRNG>();
IGameObj objs = context.GetInstance<IGameObj>();
objs.baseAllObjinitDone = true;
objs.freeAllObjinitDone = true;

Type[] events = { typeof(IOButtonEvent.InputButtonEvents), typeof(GamesEvent.GameEvents),
	typeof(GamesEvent.MenuEvents), typeof(ButtonEvent.ButtonEvents), typeof(ReelEvent.ReelEvents) };
foreach (Type type in events) {
	foreach (object name in Enum.GetValues(type)) {
		context.AddListener(name, evt => Console.WriteLine($"  {evt.type} {evt.data}".TrimEnd()));
	}
}

string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	string value = words.Length > 1 ? words[1] : null;
	Type eventType = Array.Find(events, type => Enum.IsDefined(type, words[0]));
	try {
		if (words[0] == "state") {
			state.currentState = Enum.Parse<GamesEvent.GameStates>(value);
		} else if (words[0] == "scene") {
			state.currentScene = Enum.Parse<GamesEvent.GameScenes>(value);
		} else if (words[0] == "wait") {
			Time.Pass(float.Parse(value));
		} else if (eventType == null) {
			Console.WriteLine($"unknown: {line}");
		} else if (eventType == typeof(IOButtonEvent.InputButtonEvents)) {
			context.Dispatch(Enum.Parse(eventType, words[0]), value == "released" ?
				IOButtonEvent.ButtonStatus.RELEASED : IOButtonEvent.ButtonStatus.PRESSED);
		} else {
			context.Dispatch(Enum.Parse(eventType, words[0]), value == null ? null :
				bool.TryParse(value, out bool flag) ? flag : byte.Parse(value));
		}
	} catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException) {
		Console.WriteLine($"bad value: {line}");
	}
	Console.WriteLine($"{state.currentState} {state.currentScene} {state.autoPlayState} keyOut={state.AttendantKeyOutState}" +
		$" bet={game.bet} betIndex={game.betIndex} denom={game.denom} credit={game.credit}" +
		$" gambleWinLimit={game.gambleWinLimit} gambleTimes={game.gambleTimesLimit}/{game.gambleMaxTimesLimit}" +
		$" sumGamble={rng.sumGambleAmount} backupSeq={rng.backupGameSeqNum} backupRNG={rng.backupGameRNG.Length}" +
		$" selected={rng.haveSelectedMultiplier}/{rng.haveSelectedTimes} timeScale={Time.timeScale}");
}
