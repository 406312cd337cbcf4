public enum PluckyDirection
{
    Left,
    Right
}
