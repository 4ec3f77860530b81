/*
 * Shared enums for how a prop responds to picking, which character a figure is, and which play
 * style a level uses.
 */
using UnityEngine;

/// <summary>
/// 物体类型
/// </summary>
public enum PropType
{
    PICK,
    NOTPICK,
    NEEDPICK,
}
/// <summary>
/// 人物类型
/// </summary>
public enum PeopleType
{
    NanZhu,
    NvZhu,
    NanEr,
    NvEr,
    NPC,
}
/// <summary>
/// 关卡类型
/// </summary>
public enum LevelType
{
    Move,
    Cut,
    ThreeMove
}
