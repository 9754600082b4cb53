// Stands in for PathologicalGames' PoolManager (object pools). A working replacement of the one
// call the game makes: Despawn deactivates the object after the delay, on the frame clock.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>
		{
			{ "Particles", new SpawnPool() }
		};
	}

	public class SpawnPool
	{
		public void Despawn(Transform instance, float seconds)
		{
			instance.gameObject.AddComponent<Despawner>().seconds = seconds;
		}
	}

	/// <summary>Deactivates its object once its time has passed, then removes itself.</summary>
	public class Despawner : MonoBehaviour
	{
		public float seconds;

		void Update()
		{
			seconds -= Time.deltaTime;
			if (seconds > 0) return;
			Destroy(this);
			gameObject.SetActive(false);
		}
	}
}
