using UnityEngine;

/// <summary>
/// Sets the renderer sorting order of particle systems so they draw in the intended order among
/// sprites.
/// </summary>
public class ZIndex : MonoBehaviour 
{
	public int order;
	public bool applyOnCildren;
	
	// Use this for initialization
	void Start () 
	{
		if(applyOnCildren)
		{
			ParticleSystem[] pSystem = transform.GetComponentsInChildren<ParticleSystem>();
			for(int i = 0; i < pSystem.Length; i++)
			{
				pSystem[i].renderer.sortingOrder = order;
			}
		}
		
		// Covers the object's own particle system. When applyOnCildren is set, the child search
		// also includes it.
		if (particleSystem != null)
		{
			particleSystem.renderer.sortingOrder = order;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
