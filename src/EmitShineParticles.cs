/// <summary>
/// Particle emitter for the main menu's shine; behaviour comes from ParticleEmitter.
/// </summary>
public class EmitShineParticles : ParticleEmitter<EmitShineParticles>
{
}
