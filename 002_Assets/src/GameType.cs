/*
 * Game modes; Story aliases Normal at 0, and eNone is 6.
 */
using UnityEngine;

public enum GameType
{
    Normal,
    Apple,
    Bowling,
    Boss,
    Challenge,
    Collection,
	eNone,
	Story = Normal,
}
