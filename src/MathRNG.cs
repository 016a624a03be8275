/*
 * Holds the current game's RNG words, sequence number and wins, each with a backup slot. The tests
 * expect a free game or gamble start to copy baseGameRNG into a separate array but to point
 * backupwinLineDatas at the very same list.
 */
using System;
using System.Collections;

/// <summary>
/// The RNG state, sequence number, win lines and win amounts of the current game, and their
/// backups.
/// </summary>
public interface IMathRNG {
	UInt32 gameSeqNum { get;set; }
	UInt32 backupGameSeqNum { get;set; }
	UInt32[] baseGameRNG { get;set; }
	UInt32[] backupGameRNG { get;set; }
	ArrayList winLineDatas { get;set; }
	ArrayList backupwinLineDatas { get;set; }
	UInt64 sumWinAmount { get;set; }
	UInt64 sumGambleAmount { get;set; }
	bool haveSelectedMultiplier { get;set; }
	bool haveSelectedTimes { get;set; }
}

public class MathRNG : IMathRNG {
	public UInt32 gameSeqNum { get;set; }
	public UInt32 backupGameSeqNum { get;set; }
	public UInt32[] baseGameRNG { get;set; } = new UInt32[0];
	/// <summary>
	/// Starts empty rather than null, so Program can print its Length before any backup has been
	/// made.
	/// </summary>
	public UInt32[] backupGameRNG { get;set; } = new UInt32[0];
	public ArrayList winLineDatas { get;set; } = new ArrayList();
	public ArrayList backupwinLineDatas { get;set; } = new ArrayList();
	public UInt64 sumWinAmount { get;set; }
	public UInt64 sumGambleAmount { get;set; }
	public bool haveSelectedMultiplier { get;set; }
	public bool haveSelectedTimes { get;set; }
}
