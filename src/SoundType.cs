public enum SoundType
{
    Music,
    Sound
}
