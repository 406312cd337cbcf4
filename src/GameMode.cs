public enum GameMode
{
    Single,
    Multi
}
