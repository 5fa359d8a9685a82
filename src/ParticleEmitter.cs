using UnityEngine;

// The emitters share this: Instance is the scene's emitter of that kind, and EmitTheParticles plays
// the particle system on its object.
public class ParticleEmitter<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	public static T Instance
	{
		get { return Singleton<T>.Instance; }
	}

	public void EmitTheParticles()
	{
		GetComponent<ParticleSystem>().Play();
	}
}
