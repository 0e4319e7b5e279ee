/*
 * Toggles between two groups of objects: selecting A shows GroupA and hides GroupB, and selecting
 * B does the reverse. Each selection hides its own button and shows the other. Enabling the
 * component always selects A, also in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetVisibilityOnSelection : MonoBehaviour
{
	public GameObject ButtonA;

	public GameObject ButtonB;

	public GameObject[] GroupA;

	public GameObject[] GroupB;

	private void OnEnable()
	{
		this.SelectionA();
	}

	/// <summary>
	/// Any string other than the two button names changes nothing.
	/// </summary>
	private void OnSelectionChange(string val)
	{
		switch (val)
		{
		case "ButtonA":
			for (int k = 0; k < this.GroupA.Length; k++)
			{
				NGUITools.SetActive(this.GroupA[k], true);
			}
			for (int l = 0; l < this.GroupB.Length; l++)
			{
				NGUITools.SetActive(this.GroupB[l], false);
			}
			break;
		case "ButtonB":
			for (int i = 0; i < this.GroupA.Length; i++)
			{
				NGUITools.SetActive(this.GroupA[i], false);
			}
			for (int j = 0; j < this.GroupB.Length; j++)
			{
				NGUITools.SetActive(this.GroupB[j], true);
			}
			break;
		}
	}

	public void SelectionA()
	{
		this.OnSelectionChange("ButtonA");
		this.ButtonA.SetActiveRecursively(false);
		this.ButtonB.SetActiveRecursively(true);
	}

	public void SelectionB()
	{
		this.OnSelectionChange("ButtonB");
		this.ButtonA.SetActiveRecursively(true);
		this.ButtonB.SetActiveRecursively(false);
	}
}
