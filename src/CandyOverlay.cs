/*
 * Shows each new candy in turn on one Collect display. ShowCandies shows the first one at once,
 * and after one second a coroutine steps through the whole newCandies list, one candy per second,
 * with a sound for each.
 */
using UnityEngine;
using System.Collections;

public class CandyOverlay : MonoBehaviour
{
    [SerializeField]
    GameObject myCandy;
    public void ShowCandies()
    {
        string candyName = TheGame.instance.newCandies[0];
        // The third-from-last and last characters of the name are the two choices, so "x_2_5"
        // gives "2" and "5". A name shorter than three characters throws.
        myCandy.GetComponent<Collect>().ChooseCandy(candyName.Substring(candyName.Length - 3, 1), candyName.Substring(candyName.Length - 1, 1));
        Invoke("CandyDisplayDelay", 1f);
    }
    void CandyDisplayDelay()
    {
        StartCoroutine("DisplayCandies");
    }
    IEnumerator DisplayCandies()
    {
        // The loop starts at index 0, so the first candy is shown again here.
        for (int i = 0; i < TheGame.instance.newCandies.Count; i++)
        {
            MusicManager.instance.PlayNewCandySound();
            string candyName = TheGame.instance.newCandies[i];
            print(candyName.Substring(candyName.Length - 3, 1));
            print(candyName.Substring(candyName.Length - 1, 1));
            myCandy.GetComponent<Collect>().ChooseCandy(candyName.Substring(candyName.Length - 3, 1), candyName.Substring(candyName.Length - 1, 1));
            yield return new WaitForSeconds(1f);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

}
