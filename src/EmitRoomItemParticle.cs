/// <summary>
/// Particle emitter used by room items; all behaviour comes from ParticleEmitter.
/// </summary>
public class EmitRoomItemParticle : ParticleEmitter<EmitRoomItemParticle>
{
}
