namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Status codes for saved game requests.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        ///  The request succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        ///  There was a timeout trying to complete a request to the service.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        ///  An general error was encountered trying to complete a request to the
        ///  service.
        /// </summary>
        InternalError = -2,

        /// <summary>
        ///  Authentication failed and the user was not successfully logged in.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        ///  A parameter (such as the saved game name or save data) were invalid.
        /// </summary>
        BadInputError = -4
    }
}
