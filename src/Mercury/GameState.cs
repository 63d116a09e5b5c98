namespace Mercury
{
    public enum GameState
    {
        GameOver,
        Pause,
        Run,
    }
}
