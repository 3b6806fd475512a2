/*
 * Five fruit kinds, numbered implicitly from 0 (Cone) to 4 (Coconut).
 */
using UnityEngine;
public enum FruitType
{
	Cone, Palm, Apple,OakKeg, Coconut
}
