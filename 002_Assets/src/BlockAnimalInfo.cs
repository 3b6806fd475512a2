/*
 * Serializable pairing of a BlockAnimal with its active flag.
 */
using UnityEngine;

[System.Serializable]
public class BlockAnimalInfo
{
	public BlockAnimal block;
	public bool activeBlock;
}
