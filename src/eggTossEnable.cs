/*
 * Passes each entering or leaving collider's transform to UnityF.Broadcast, with an enable or
 * disable message name.
 */
using UnityEngine;

public class eggTossEnable : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider col) => UnityF.Broadcast(col.transform, "EnableEggToss");
    public virtual void OnTriggerExit(Collider col) => UnityF.Broadcast(col.transform, "DisableEggToss");
}
