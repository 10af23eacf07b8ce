/*
 * Shared enums and delegate signatures for plugin features: connection state, leaderboard scope
 * and time span, achievement type and state, gender, purchase state and ad banner sizes.
 */
using UnityEngine;


public enum GPConnectionState
{
	STATE_UNCONFIGURED 	= 0,
	STATE_DISCONNECTED 	= 1,
	STATE_CONNECTING 	= 2,
	STATE_CONNECTED 	= 3	
};

/// <summary>
/// FRIENDS is zero and GLOBAL one, so the numbers do not follow the declaration order.
/// </summary>
public enum GPCollectionType
{
	GLOBAL = 1,
	FRIENDS = 0	
};

public enum GPBoardTimeSpan
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0	
};


public enum GPAchievementType
{
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
};

public enum GPAchievementState
{
	STATE_UNLOCKED  = 0,
    STATE_REVEALED 	= 1,
    STATE_HIDDEN 	= 2
};


public enum GoogleGenger
{
	Unknown 		= 2,
	Male 			= 1,
	Female 			= 0
};

public enum GooglePurchaseState
{
	PURCHASED 		= 0,
	CANCELED 		= 1,
	REFUNDED 		= 2,
};



public delegate void EventHandlerFunction();
public delegate void Callback();
/// <summary>
/// Generic callbacks taking one to three arguments, all returning nothing.
/// </summary>
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

public enum   GADBannerSize {
	BANNER = 1, 
	SMART_BANNER  = 2, 
	FULL_BANNER  = 3, 
	LEADERBOARD  = 4, 
  MEDIUM_RECTANGLE   = 5
}
