/*
 * Shared game enumerations for audio sub-item selection, stage outcome, scene and settings UI
 * states, web view edges and orientation, symbol matching, and update results.
 */
using UnityEngine;

public enum AudioPickSubItemMode
{
    Disabled,
    Random,
    RandomNotSameTwice,
    Sequence,
    SequenceWithRandomStart,
    AllSimultaneously,
    TwoSimultaneously,
    StartLoopSequenceWithFirst,
    RandomNotSameTwiceOddsEvens
}

public enum AudioSubItemType
{
    Clip,
    Item,
}
public enum FinishedState
{
	NONE,
	CLEAR,
	FAIL,
	QUIT
}

public enum SceneChangeState
{
    PlayStage,
    UpgradeStage,
}

public enum SettingUIState
{
    MainMenu,
    WorldMap,
}

public enum UniWebViewTransitionEdge
{
    None,
    Top,
    Left,
    Bottom,
    Right,
}

public enum UniWebViewOrientation
{
    Portrait,
    LandScape,
}

internal enum MatchState
{
    /// <summary>
    /// HasSymbolAndMatch is 3, which equals HasSymbol | HasMatch (1 | 2), so both states can be
    /// tested bitwise even without a Flags attribute.
    /// </summary>
    HasSymbol = 1,
    HasMatch = 2,
    HasSymbolAndMatch = 3
}

public enum UpdateStatus
{
    Success,
    Fail
}
