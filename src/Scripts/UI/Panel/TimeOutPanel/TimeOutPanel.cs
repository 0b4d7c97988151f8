/*
 * Shows one particle effect at a time, indexed by ParticleType; CloseCurrentParticle hides the
 * last one opened and needs an OpenParticle first.
 */
using UnityEngine;

public class TimeOutPanel : Panel
{
    public enum ParticleType { Star }

    [Header("Particles")]
    public GameObject[] particles;

    private GameObject currentParticle;


    public void OpenParticle(ParticleType particleType)
    {
        currentParticle = particles[(int)particleType];
        currentParticle.SetActive(true);
    }

    public void CloseCurrentParticle()
    {
        currentParticle.SetActive(false);
    }
}
