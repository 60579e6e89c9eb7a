/*
 * Declares serializable enums, each member pinned to an explicit integer starting at zero. Unity
 * stores serialized enum fields as those integers, so renumbering or reordering members changes
 * what saved values mean.
 */
using System;

[System.Serializable]
public enum Arrow_ {
	next_player = 0,
	back_player = 1,
	next_oplayer = 2,
	back_oplayer = 3	
}

[System.Serializable]
public enum AspectRatioExtended {
	/// <summary>
	/// NAN is zero, so a new field of this type holds NAN rather than iPhone or iPad.
	/// </summary>
	NAN = 0,
	iPhone = 1,
	iPad = 2	
}

[System.Serializable]
public enum ConstraintAxis {
	X = 0,
	Y = 1,
	Z = 2	
}

[System.Serializable]
public enum ControlState {
	WaitingForFirstTouch = 0,
	WaitingForSecondTouch = 1,
	MovingCharacter = 2,
	WaitingForMovement = 3,
	ZoomingCamera = 4,
	RotatingCamera = 5,
	WaitingForNoFingers = 6	
}

[System.Serializable]
public enum Key {
	next = 0,
	back = 1
}

[System.Serializable]
public enum OutputForceType {
	Linear = 0,
	Cubic = 1,
	Exponential = 2	
}

[System.Serializable]
public enum ScaleModeExtended {
	NAN = 0,
	ScaleToFit = 1,
	ScaleToFill = 2	
}

[System.Serializable]
public enum Statuss {
	Play_quick_match = 0,
	Play_Status = 1,
	Play_Tmatch = 2,
	Play_Qmatch = 3,
	Back = 4,
	New_tounament = 5
}

[System.Serializable]
public enum _setting {
	Times = 0,
	Mode = 1,
	Speaker = 2	
}

[System.Serializable]
public enum atn_oplayermation {
	oddefault = 0,
	oplayer_in = 1,
	oplayer_out = 2	
}

[System.Serializable]
public enum atn_playermation {
	ddefault = 0,
	player_in = 1,
	player_out = 2	
}

/// <summary>
/// Differs from Statuss only by letter case; C# treats them as distinct types, so values need a
/// cast between them.
/// </summary>
[System.Serializable]
public enum statuss {
	Resume = 0,
	Pause = 1,
	Mainmenu = 2,
	Next = 3,
	Replay = 4,
	Next_half = 5	
}
