using UnityEngine;

[System.Serializable]
public class SplashScript_Legacy : MonoBehaviour
{
	public Transform splash;

	public virtual void LateUpdate ()
	{
		Particle[] particles = GetComponent<ParticleEmitter>().particles;
		// For each live particle whose energy exceeds the emitter's maxEnergy, spawn a splash at
		// its position and zero its energy.
		for (int i = 0; i < GetComponent<ParticleEmitter>().particleCount; i++)
		if(!(particles[i].energy <= GetComponent<ParticleEmitter>().maxEnergy)) //vérifié pour chaque particule son énérgie
		{
			Transform particule = Instantiate(splash, particles[i].position, Quaternion.identity) as Transform; //la particule2
			// Zero energy makes the emitter drop this particle once the array is written back.
			particles[i].energy = 0; //on réinitialise l'énérgie à 0
			Destroy (particule.gameObject, 0.5f); //et on efface la particule2 avant l'énergie max
		}
		// The particles array is a copy, so changes take effect only when assigned back here.
		GetComponent<ParticleEmitter>().particles = particles; //on met à jour le tableau concernant les particules de l'emitter
	}
}
