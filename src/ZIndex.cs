/*
 * At start, sets the sorting order of particle renderers to order: those in children when
 * applyOnCildren is set, and this object's own particle system if it has one.
 */
using UnityEngine;

public class ZIndex : MonoBehaviour 
{
		public int order;
		public bool applyOnCildren;
		
		
		// Use this for initialization
		void Start () 
		{
				if(applyOnCildren)
				{
						ParticleSystem[] allParticles = transform.GetComponentsInChildren<ParticleSystem>();
						for(int i = 0; i<allParticles.Length;i++)
						{
							allParticles[i].renderer.sortingOrder = order;
								
						}
				}
			if(particleSystem!=null)
			{
						particleSystem.renderer.sortingOrder = order;
			}
		}
		
		// Update is called once per frame
		void Update () {
		
		}
}
