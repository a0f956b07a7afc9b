/*
 * Sets this particle system's start colour from ColorBloodStore.mColor when setOnStart is called.
 */
using UnityEngine;

public class bloodScr : MonoBehaviour
{
    ParticleSystem _Particle;
    public void setOnStart()
    {
        _Particle = GetComponent<ParticleSystem>();
        _Particle.startColor = ColorBloodStore.mColor;
    }
    void Update()
    {
    }
}
