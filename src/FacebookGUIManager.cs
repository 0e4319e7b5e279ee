using UnityEngine;

public class FacebookGUIManager : MonoBehaviour {
    /// <summary>
    /// Static, so every instance shares one file name, readable without an instance.
    /// </summary>
    public static string screenshotFilename = "someScreenshot.png";

    private bool showAlternateButtons;
    private string userId;
    private bool canUserUseFacebookComposer;
    private float yPos = 5f;

}
