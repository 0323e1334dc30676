namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolution strategies.  This enum is used by
    /// <see cref="DefaultConflictResolver"/> to determine how it should choose
    /// which write is the winner.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Choose the longest time played as the winning save game metadata.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// Choose the original version as the winning save game metadata.
        /// </summary>
        UseOriginal,

        /// <summary>
        /// Choose the unmerged version as the winning save game metadata.
        /// </summary>
        UseUnmerged
    }
}
