namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;
    /// <summary>
    /// Interface representing the saved game metadata exposed to clients.  This
    /// contains semantic information about what is stored in the saved game
    /// shared by all players.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this instance metadata is open.
        /// Note that this will always be false, but is still exposed since the
        /// underlying native API exposes it.
        /// </summary>
        /// <value><c>true</c> if this instance metadata is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename that the saved game is stored under.  Note that
        /// this will be unique per game and the maximum length is 100 characters.
        /// The character sets allowed for file names are:
        ///     0-9
        ///     a-z
        ///     A-Z
        ///     Any characters with code points greater the 127 (non-ASCII characters)
        ///     The following characters " - _ . ~
        /// Leading and trailing whitespace will be removed.
        /// </summary>
        /// <value>The filename.</value>
        string Filename { get; }

        /// <summary>
        /// Gets the description for this saved game.  This is an arbitrary string
        /// shared between users and typically displayed in the UI when viewing or
        /// selecting a game.  Note that this string cannot start with file
        /// http:// or https://. Maximum length is 140 char.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the URL of the cover image to display to the user.  This will
        /// be displayed in the fetch or select UI.  If not set, will be set to
        /// the application icon.
        /// </summary>
        /// <value>The icon.</value>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the total time played.  This is an approximate measurement only,
        /// since it is possible that duplicate saved game files exist with different
        /// times played.  The timestamp in the metadata with the latest timestamp
        /// should be used to determine the total time played.
        /// </summary>
        /// <value>The total time played.</value>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the last modified timestamp for the file.  This is a UTC DateTime.
        /// The local time property can be used to convert the value to a local time.
        /// </summary>
        /// <value>The last modified timestamp.</value>
        DateTime LastModifiedTimestamp { get; }
    }
}
