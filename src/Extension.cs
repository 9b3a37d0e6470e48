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

    /// <summary>
    /// The component of that type, added when the object has none.
    /// </summary>
    public static T Require<T>(this Transform t) where T : Component, new()
    {
        T c = t.GetComponent<T>();
        return c != null ? c : t.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Keeps only the yaw, so the object stands upright.
    /// </summary>
    public static void FlattenZX(this Transform t)
    {
        t.rotation = t.rotation.FlattenY();
    }

    public static void Broadcast(this Transform t, string message)
    {
        UnityF.Broadcast(t, message);
    }

    /// <summary>
    /// The yaw alone.
    /// </summary>
    public static Quaternion FlattenY(this Quaternion q)
    {
        return Quaternion.Euler(0, q.eulerAngles.y, 0);
    }
}
