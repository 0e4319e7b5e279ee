/*
 * Each time this component is enabled, it deactivates every listed object along with its children.
 */
using UnityEngine;

public class DisableOnEnable : MonoBehaviour
{
	public GameObject[] gameObjectsToDisable;

	private void OnEnable()
	{
		for (int i = 0; i < this.gameObjectsToDisable.Length; i++)
		{
			this.gameObjectsToDisable[i].SetActiveRecursively(false);
		}
	}

	private void Update()
	{
	}
}
