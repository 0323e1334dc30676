namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Callback interface used by the conflict callback.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Method that is expected to be called by
        /// <see cref="ConflictCallback"/> to choose which version of the
        /// save game metadata should be used to resolve the conflict.
        /// </summary>
        /// <param name="chosenMetadata">Chosen metadata.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
