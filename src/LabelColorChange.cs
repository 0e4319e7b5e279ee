/*
 * Sets a serialized UILabel's color to white or green on request.
 */
using UnityEngine;

public class LabelColorChange : MonoBehaviour
{
	[SerializeField]
	UILabel myLabel;
	
	public void SetNoColor ()
	{
		myLabel.color = new Color (255, 255, 255);
	}
	
	public void SetColorGreen ()
	{
		myLabel.color = new Color (0, 255, 0);
	}
	
}
