using UnityEngine;

public static class Extension 
{
    public static void TurnRed(this Transform t)
    {
        foreach(Renderer r in t.GetComponentsInChildren<Renderer>())
        {
            foreach (Material m in r.materials)
            {
                // Each call moves the colour halfway to red, so repeated calls approach pure red
                // without reaching it.
                m.color = Color.Lerp(m.color, Color.red, 0.5f);
            }            
        }
    }
}
