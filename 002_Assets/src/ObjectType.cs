/*
 * Object kinds numbered from 0 in declared order; the last one, eOakkeg, is 20, and inserting a
 * member shifts every later value.
 */
using UnityEngine;

public enum ObjectType
{
    eFlower1,
    eFlower2,
    eFlower3,
    eGrass1,
    eGrass2,
    eGrass3,
    eStone1,
    eStone2,
    eStone3,
    eTree1,
    eTree2,
    eTree3,
    eTree4,
    eTree5,
    eFence1,
    eFence2,
    eFence3,
    eTreeBone,
    eTreeCone,
    eTreePalm,
	eOakkeg,
}
