using UnityEngine;

public class Lifespan : MonoBehaviour {
	
	/// <summary>
	/// Removes the effect once start lifetime plus duration have passed, e.g. 1 s + 2 s = 3 s. It
	/// goes back to the "Particles" pool when pooling, otherwise it is destroyed.
	/// </summary>
	void OnEnable () {
		ParticleSystem partical = GetComponent<ParticleSystem>();
		if (JMFUtils.isPooling){
			PathologicalGames.PoolManager.Pools["Particles"].Despawn(gameObject.transform, partical.startLifetime + partical.duration);
		}else{
			Destroy( gameObject, partical.startLifetime + partical.duration);
		}
	}
}
