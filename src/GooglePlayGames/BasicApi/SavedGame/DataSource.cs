namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Data source modes.  This determines what to do when reading (e.g. opening/viweing)
    /// or writing (e.g. committing to the cloud) saved games.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read the cached version if available, otherwise read from the network.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Always read from the network.  If the network is unavailable, this will fail.
        /// Note that for writes, this will happen first regardless of whether the cache
        /// is used.
        /// </summary>
        ReadNetworkOnly
    }
}
