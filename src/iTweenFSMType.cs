/*
 * Names the kinds of tween an FSM action can select.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public enum iTweenFSMType
{
    all,
    move,
    rotate,
    scale,
    shake,
    position,
    value,
    look
}
