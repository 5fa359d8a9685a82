/// <summary>
/// Particle emitter of the selection screen; behaviour comes from ParticleEmitter.
/// </summary>
public class EmitSlectionParticle : ParticleEmitter<EmitSlectionParticle>
{
}
