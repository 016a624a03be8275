using System;

/// <summary>
/// The player's bet, denomination, credits and double-up limits.
/// </summary>
public interface IGameData {
	UInt32[] betList { get;set; }
	byte betIndex { get;set; }
	UInt32 line { get;set; }
	UInt32 bet { get;set; }
	byte denomIndex { get;set; }
	double denom { get;set; }
	double cash { get;set; }
	Int64 credit { get;set; }
	UInt64 gambleWinLimit { get;set; }
	byte gambleTimesLimit { get;set; }
	byte gambleMaxTimesLimit { get;set; }
	bool havePlayGamble { get;set; }
}

/// <summary>
/// Starts at the first bet step, 1 a line on 25 lines, and at the first denomination of
/// FunctionSetting.
/// </summary>
public class GameData : IGameData {
	public UInt32[] betList { get;set; } = { 1, 2, 3, 5, 10 };
	public byte betIndex { get;set; }
	public UInt32 line { get;set; } = 25;
	public UInt32 bet { get;set; } = 25;
	public byte denomIndex { get;set; }
	public double denom { get;set; } = 0.01;
	public double cash { get;set; }
	public Int64 credit { get;set; }
	public UInt64 gambleWinLimit { get;set; }
	public byte gambleTimesLimit { get;set; }
	public byte gambleMaxTimesLimit { get;set; }
	public bool havePlayGamble { get;set; }
}
