/*
 * Signature for reporting a progress value for an id, with the result returned through a bool
 * callback.
 */
namespace GooglePlayGames
{
    using System;
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
