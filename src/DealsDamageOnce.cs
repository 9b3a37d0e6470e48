using UnityEngine;

/// <summary>
/// DamageDealer that dies once it hits
/// </summary>
public class DealsDamageOnce : DealsDamage
{
	
	public override void HitATarget()
	{
		// Removes the whole object, not just this component, after the first hit.
		Destroy(this.gameObject);
	}

}
