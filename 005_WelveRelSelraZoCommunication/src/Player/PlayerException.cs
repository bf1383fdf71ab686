using System;

namespace WelveRel.SelraZo.Communication.Player {
    /// <summary>Indicates general communication problems with player.</summary>
    public class PlayerException : Exception {
        /// <summary>Creates a new exception instance.</summary>
        /// <param name="message">Error message.</param>
        public PlayerException(String message)
            : base(message) {
        }
    }
}
