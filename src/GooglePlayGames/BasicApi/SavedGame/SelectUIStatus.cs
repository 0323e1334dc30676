namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status codes for the select saved game UI.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// The user selected a saved game.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// The user closed the Saved Game UI without selecting a saved game.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// An internal error caused the operation to fail.
        /// </summary>
        InternalError = -1,

        /// <summary>
        ///  There was a timeout trying to complete a request to the service.
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        ///  Authentication failed and the user was not successfully logged in.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        ///  A parameter (max to display) was invalid.
        /// </summary>
        BadInputError = -4
    }
}
