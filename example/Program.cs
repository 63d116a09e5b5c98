using System;

/// <summary>
/// The start: does the Unity player's part (see README).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
