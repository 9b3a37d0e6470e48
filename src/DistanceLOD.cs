/*
 * Turns all child renderers off when Camera.main is at least distance away and back on when it
 * comes closer, calling Hide or Show only when the state changes.
 */
using UnityEngine;

public class DistanceLOD : MonoBehaviour 
{
    public float distance = 150;
	private bool showing = true;
	private bool changeToShow { get { return curDistance < distance && !showing; } }
    private bool changeToHide { get { return curDistance >= distance && showing; } }

	private void Update() 
	{
		if(changeToHide)
		{
			showing = false;
			Hide();
		} else if(changeToShow)
		{
			showing = true;
			Show();
		}
	}

    private void Hide()
    {
		// Renderers are looked up on each switch, so children added later are included.
		foreach(Renderer r in GetComponentsInChildren<Renderer>())
		{
			r.enabled = false;
		}
    }

    private void Show()
    {
		foreach(Renderer r in GetComponentsInChildren<Renderer>())
		{
			r.enabled = true;
		}
    }

    private float curDistance
    {
        get
        {
            return (transform.position - Camera.main.transform.position).magnitude;
        }
    }
}
