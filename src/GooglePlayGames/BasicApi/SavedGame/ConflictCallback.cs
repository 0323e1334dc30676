namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict callback. This callback is triggered when a write to the cloud is determined
    /// to be in conflict with a write in the cloud.  This callback is expected to determine
    /// which write takes precedence using its <see cref="IConflictResolver"/> object.  When
    /// this determination is made, it is expected to create the proper <see cref="ISavedGameMetadata"/>
    /// object and call <see cref="IConflictResolver.ChooseMetadata"/>.  Once this call completes,
    /// the callback is free to return.  Failure to call
    /// <see cref="IConflictResolver.ChooseMetadata"/> before returning will result in the write failing.
    /// </summary>
    public delegate void ConflictCallback(
            IConflictResolver resolver,
            ISavedGameMetadata original,
            byte[] originalData,
            ISavedGameMetadata unmerged,
            byte[] unmergedData);
}
