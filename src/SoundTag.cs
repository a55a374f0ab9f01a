/// <summary>
/// Tags by which SoundEffectController.getRandomSound picks clips.
/// </summary>
public enum SoundTag
{
	TRIANGLE_MOVE
}
