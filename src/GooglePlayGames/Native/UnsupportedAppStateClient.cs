/*
 * A cloud-save client that keeps the message given at construction and throws it as a
 * NotImplementedException from every load or update call.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using System;

namespace GooglePlayGames.Native {
    internal class UnsupportedAppStateClient : AppStateClient {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message) {
            mMessage = Misc.CheckNotNull(message);
        }

        /// <summary>
        /// The listener is never called, so callers must handle the exception instead.
        /// </summary>
        public void LoadState(int slot, OnStateLoadedListener listener) {
            throw new NotImplementedException(mMessage);
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) {
            throw new NotImplementedException(mMessage);
        }
    }
}
