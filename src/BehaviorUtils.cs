using UnityEngine;

public static class BehaviorUtils
{
    // Shows or hides the renderers of an object and its children; the object stays active.
    public static void MakeVisible(this GameObject obj, bool visible)
    {
        foreach (Renderer r in obj.GetComponentsInChildren<Renderer>())
        {
            r.enabled = visible;
        }
    }
}
