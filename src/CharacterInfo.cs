using UnityEngine;

/// <summary>
/// Scene singleton holding one animator controller per CharacterType, in enum order.
/// </summary>
public class CharacterInfo : MonoBehaviour
{
	public static CharacterInfo instance;

	public RuntimeAnimatorController[] animatorController = new RuntimeAnimatorController[(int)CharacterType.Count];

	private CharacterInfo() { }

	void Awake()
	{
		instance = this;
	}
}
