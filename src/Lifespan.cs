/*
 * Each time it is enabled, schedules removal of this particle object after startLifetime plus
 * duration. It despawns to the pool when pooling is on and calls Destroy otherwise.
 */
using UnityEngine;

public class Lifespan : MonoBehaviour {
	
	void OnEnable () {
		ParticleSystem particle = GetComponent<ParticleSystem>();
		if (JMFUtils.isPooling){
			PathologicalGames.PoolManager.Pools["Particles"].Despawn(gameObject.transform, particle.startLifetime + particle.duration);
		}else{
			Destroy( gameObject, particle.startLifetime + particle.duration);
		}
	}
}
