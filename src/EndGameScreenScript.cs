/*
 * Runs the end-of-game screen. The first enable only hides it. Each later enable slides in the
 * candy overlay when new candies were earned, and otherwise the stats overlay, which then starts
 * its count. The social buttons only log, or set up the Facebook binding and report whether its
 * session is valid.
 */
using UnityEngine;

public class EndGameScreenScript : MonoBehaviour
{

    [SerializeField]
    GameObject statsOverlay;
    [SerializeField]
    GameObject candyOverlay;
    bool first =true;
    void OnEnable()
    {
        if (first)
        {
            gameObject.SetActiveRecursively(false);
            first = false;
        }
        else
        {
            CheckForNewCandies();
        }
    }
    public void CheckForNewCandies()
    {
        // This count check also guards CandyOverlay.ShowCandies, which reads the first list entry
        // without checking the list.
        if (TheGame.instance.newCandies.Count > 0)
        {
            candyOverlay.GetComponent<TweenPosition>().Play(true);
            candyOverlay.GetComponent<CandyOverlay>().ShowCandies();
        }
        else
        {
            statsOverlay.GetComponent<TweenPosition>().Play(true);
            statsOverlay.GetComponent<EndGameOverlay>().StartCount();
        }
    }
    public void GoToGameCenter()
    {
        Debug.Log("make it happen");
    }
    public void PostScoreToFacebook()
    {
        Debug.Log ("the fb button was hit atleast");
		FacebookBinding.init( "YOUR_FACEBOOK_APP_ID" );

        if (FacebookBinding.isSessionValid())
        {
            Debug.Log("whooo! session is valid.. tha'ts good right?");
        }
        else
        {
            Debug.Log("session not valid");
        }
    }
    /// <summary>
    /// Completion callback for the Facebook binding: a non-null error message is logged, and
    /// otherwise the result object is logged.
    /// </summary>
    void completionHandler(string errormsg, object result)
	{
		if( errormsg != null )
		{
            Debug.Log("Error=" + errormsg);
		}
		else
		{
			ResultLogger.logObject( result );
        }
    }
    public void PostScoreToTwitter()
    {
    }
}
