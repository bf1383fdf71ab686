/*
 * Holds one user-facing message: a severity level, a text, an optional exception and the IP
 * address it came from. All of these are fixed at construction and exposed only through getters.
 * The constructors differ in whether an origin, an exception and format arguments are given. Those
 * without an origin stamp the loopback address, and those with arguments run the text through
 * string.Format. The static Debug, Info, Warning, Error and Fatal factories each pick a level and
 * forward to the matching constructor, and ToString joins the parts into one line.
 */
using System;
using System.Net;
using System.Net.Sockets;





namespace WelveRel.SelraZo.Communication.Common {
    /// <summary>
    /// The Serializable attribute covers the whole object graph for runtime serialization, so each
    /// field type, including the stored exception, has to be serializable too, or serializing an
    /// instance fails.
    /// </summary>
    [Serializable]
    public class UserMessage {


        private UserMessageLevel level;


        /// <summary>
        /// Stays null when no exception is given, and ToString then uses the shorter format without
        /// the exception part.
        /// </summary>
        private Exception innerException = null;


        /// <summary>
        /// Starts empty, and every constructor overwrites it with the given text after passing it
        /// through Helper.HandleNullAsEmptyString.
        /// </summary>
        private string text = string.Empty;


        /// <summary>
        /// Can end up null when a caller passes null to an origin-taking constructor, and ToString
        /// then leaves out the address prefix.
        /// </summary>
        private IPAddress origin = null;

        private static IPAddress LocalIPAddress = IPAddress.Parse("127.0.0.1");

        /// <summary>
        /// Takes the text verbatim, so braces in it need no escaping.
        /// </summary>
        public UserMessage(UserMessageLevel level, string text) {

            this.level = level;


            origin = LocalIPAddress;

            this.text = Helper.HandleNullAsEmptyString(text);

        }

        public UserMessage(UserMessageLevel level, Exception innerException, string text) {

            this.level = level;


            origin = LocalIPAddress;

            this.text = Helper.HandleNullAsEmptyString(text);

            this.innerException = innerException;

        }

        /// <summary>
        /// The text is a composite format string: "disk {0} full" with the argument 5 becomes "disk
        /// 5 full". A literal brace must be doubled, and a placeholder index beyond the supplied
        /// arguments makes string.Format throw FormatException before any message exists.
        /// </summary>
        public UserMessage(UserMessageLevel level, string text, params object[] args) {

            this.level = level;


            origin = LocalIPAddress;

            this.text = string.Format(Helper.HandleNullAsEmptyString(text), args);

        }

        public UserMessage(UserMessageLevel level, Exception innerException, string text, params object[] args) {

            this.level = level;


            origin = LocalIPAddress;

            this.text = string.Format(Helper.HandleNullAsEmptyString(text), args);

            this.innerException = innerException;

        }

        /// <summary>
        /// Stores the origin as passed, with no null check, unlike the constructors without an
        /// origin, which fill in loopback.
        /// </summary>
        public UserMessage(UserMessageLevel level, IPAddress origin, string text) {

            this.level = level;


            this.origin = origin;

            this.text = Helper.HandleNullAsEmptyString(text);

        }

        public UserMessage(UserMessageLevel level, IPAddress origin, Exception innerException, string text) {

            this.level = level;


            this.origin = origin;

            this.text = Helper.HandleNullAsEmptyString(text);

            this.innerException = innerException;

        }

        public UserMessage(UserMessageLevel level, IPAddress origin, string text, params object[] args) {

            this.level = level;


            this.origin = origin;

            this.text = string.Format(Helper.HandleNullAsEmptyString(text), args);

        }

        public UserMessage(UserMessageLevel level, IPAddress origin, Exception innerException, string text, params object[] args) {

            this.level = level;


            this.origin = origin;

            this.text = string.Format(Helper.HandleNullAsEmptyString(text), args);

            this.innerException = innerException;

        }


        #region Debug Level

        public static UserMessage Debug(Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Debug, innerException, text, args);

        }


        /// <summary>
        /// Because of params, a call such as Debug("x") lands here with an empty argument array, so
        /// its text still goes through string.Format. A text like "a {b}" then throws
        /// FormatException. The same holds for the matching Info, Warning, Error and Fatal
        /// overloads.
        /// </summary>
        public static UserMessage Debug(string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Debug, text, args);

        }


        /// <summary>
        /// With exactly an exception and a text, overload resolution prefers this non-params
        /// overload over the params one. The text is then stored verbatim, and braces need no
        /// escaping. The other levels behave the same way.
        /// </summary>
        public static UserMessage Debug(Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Debug, innerException, text);

        }


        public static UserMessage Debug(IPAddress origin, Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Debug, origin, innerException, text, args);

        }


        /// <summary>
        /// The origin comes first so it is not taken as the format string. Passing null here
        /// produces a message whose ToString has no address prefix.
        /// </summary>
        public static UserMessage Debug(IPAddress origin, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Debug, origin, text, args);

        }


        public static UserMessage Debug(IPAddress origin, Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Debug, origin, innerException, text);

        }

        #endregion


        #region Info Level

        /// <summary>
        /// The Info factories mirror the Debug group one to one and differ only in the level they
        /// pass.
        /// </summary>
        public static UserMessage Info(Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Info, innerException, text, args);

        }


        public static UserMessage Info(string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Info, text, args);

        }


        public static UserMessage Info(Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Info, innerException, text);

        }


        public static UserMessage Info(IPAddress origin, Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Info, origin, innerException, text, args);

        }


        public static UserMessage Info(IPAddress origin, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Info, origin, text, args);

        }


        public static UserMessage Info(IPAddress origin, Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Info, origin, innerException, text);

        }

        #endregion
        #region Warning Level


        /// <summary>
        /// The Warning factories mirror the Debug group, including the formatting rules for their
        /// params overloads.
        /// </summary>
        public static UserMessage Warning(Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Warning, innerException, text, args);

        }


        public static UserMessage Warning(string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Warning, text, args);

        }


        public static UserMessage Warning(Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Warning, innerException, text);

        }


        public static UserMessage Warning(IPAddress origin, Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Warning, origin, innerException, text, args);

        }


        public static UserMessage Warning(IPAddress origin, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Warning, origin, text, args);

        }


        public static UserMessage Warning(IPAddress origin, Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Warning, origin, innerException, text);

        } 
        #endregion
        #region Error The application encountered a terminating error Level events that cause the current task to stop - use this level to log failures that need attention


        /// <summary>
        /// The Error factories mirror the Debug group and set UserMessageLevel.Error.
        /// </summary>
        public static UserMessage Error(Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Error, innerException, text, args);

        }


        public static UserMessage Error(string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Error, text, args);

        }


        public static UserMessage Error(Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Error, innerException, text);

        }


        public static UserMessage Error(IPAddress origin, Exception innerException, string text, params object[] args) {
    
            return new UserMessage(UserMessageLevel.Error, origin, innerException, text, args);

        }


        public static UserMessage Error(IPAddress origin, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Error, origin, text, args);

        }


        public static UserMessage Error(IPAddress origin, Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Error, origin, innerException, text);

        } 
        #endregion
        #region Fatal Severe errors that cause premature termination also known as Critical

        /// <summary>
        /// The Fatal factories mirror the Debug group and set UserMessageLevel.Fatal.
        /// </summary>
        public static UserMessage Fatal(Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Fatal, innerException, text, args);

        }


        public static UserMessage Fatal(string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Fatal, text, args);

        }


        public static UserMessage Fatal(Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Fatal, innerException, text);

        }


        public static UserMessage Fatal(IPAddress origin, Exception innerException, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Fatal, origin, innerException, text, args);

        }


        public static UserMessage Fatal(IPAddress origin, string text, params object[] args) {

            return new UserMessage(UserMessageLevel.Fatal, origin, text, args);

        }


        public static UserMessage Fatal(IPAddress origin, Exception innerException, string text) {

            return new UserMessage(UserMessageLevel.Fatal, origin, innerException, text);

        }

        #endregion


        #region Accessors

        public Exception InnerException {
            get {

                return innerException;

            }

        }


        public UserMessageLevel Level {
            get {

                return level;

            }

        }


        public string Text {
            get {

                return text;

            }

        }


        /// <summary>
        /// Returns loopback for messages built without an origin, or whatever was passed, null
        /// included, for the others.
        /// </summary>
        public IPAddress Origin {
            get {

                return origin;

            }

        }

        #endregion


        /// <summary>
        /// overridden methods
        /// </summary>
        public override string ToString() {

            // This local shadows the field: a null origin gives an empty prefix, and otherwise the
            // prefix is the address followed by a space.
            string origin = this.origin != null ? this.origin.ToString() + " " : string.Empty;


            if (innerException != null) {

                // The exception's full ToString, normally with message and stack trace, is
                // appended after "with Reasoning Exception:", so the result can span many lines.
                return string.Format("{0}{1}-Message: '{2}' with Reasoning Exception:{3}", origin, level.ToString(), text, innerException.ToString());

            } else {

                return string.Format("{0}{1}-Message: '{2}'", origin, level.ToString(), text);

            }

        }

    }
}
