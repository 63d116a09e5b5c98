namespace Mercury
{
    public enum WinState
    {
        Lose,
        None,
        Win,
    }
}
