[global::System.Serializable]
public class eggTossEnable : global::UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Unity calls these when another collider enters or leaves this trigger; messages target that
    /// collider's transform.
    /// </summary>
    public virtual void OnTriggerEnter(global::UnityEngine.Collider col) => global::UnityF.Broadcast(col.transform, "EnableEggToss");
    public virtual void OnTriggerExit(global::UnityEngine.Collider col) => global::UnityF.Broadcast(col.transform, "DisableEggToss");
}
