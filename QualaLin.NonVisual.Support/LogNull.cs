/*
 * Log whose only override, DoWrite, has an empty body, so whatever LogBase passes to it is
 * dropped. It can stand in wherever a LogBase is required but no output is wanted.
 */
using System;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Log that discards every message.
    /// </summary>
    public sealed class LogNull : LogBase
    {
        #region Private Properties
        #endregion

        #region Protected Properties
        #endregion

        #region Public Properties
        #endregion

        #region Construction and Finalization
        #endregion

        #region Public Methods
        #endregion

        #region Protected Methods

        protected override void DoWrite(string aMessage, string aWorkstationName, string aUserName, string aAppName, string aAppVersion, bool aIsError, DateTime aCategoryDateTime, params string[] aCategory)
        {
            // do nothing
        }

        #endregion

    }
}
