using UnityEngine;

public class AutoTurnOff : MonoBehaviour
{
    bool first = true;
    // Use this for initialization
    void Awake()
    {
        // Awake runs once per instance, so this always hides the object at load.
        if (first)
        {
            gameObject.SetActiveRecursively(false);
            first = false;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
