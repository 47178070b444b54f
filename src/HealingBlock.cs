/*
 * Destroys its object two seconds after it starts, and does nothing else.
 */
using UnityEngine;

public class HealingBlock : MonoBehaviour
{
	void Start ()
	{
		Destroy (gameObject, 2f);
	}
}
