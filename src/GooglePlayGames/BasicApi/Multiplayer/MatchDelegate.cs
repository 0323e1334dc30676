namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Match received delegate.  This signifies that a match has been started.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
