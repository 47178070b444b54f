/*
 * Swaps the character sprite for a uniformly random entry of randomSprite.
 */
using UnityEngine;

public class MainMenuDeco : MonoBehaviour 
{
	public Sprite[] randomSprite;
	public SpriteRenderer character;

	public void ChangeRandom()
	{
		character.sprite = randomSprite[Random.Range(0, randomSprite.Length)];
	}
}
