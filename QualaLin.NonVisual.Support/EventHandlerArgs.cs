/*
 * Event payloads: one carries an async worker's new state and sorts it into started, cancelling,
 * aborted or finished; the other carries a parsed column's index and text, which a handler may
 * replace.
 */
using System;

namespace QualaLin.NonVisual.Support
{
    public class AsyncWorkerStateChangedEventHandlerArgs : EventArgs
    {
        #region Fields

        private AsyncWorkerStateEnum _state;

        #endregion

        #region Constructors

        public AsyncWorkerStateChangedEventHandlerArgs(AsyncWorkerStateEnum aState)
        {
            _state = aState;
        }

        #endregion

        #region PublicProperties

        public AsyncWorkerStateEnum State { get { return _state; } }
        protected bool IsTaskCancelling { get { return _state == AsyncWorkerStateEnum.Cancelling; } }
        protected bool IsTaskAborted { get { return _state == AsyncWorkerStateEnum.Cancelled || _state == AsyncWorkerStateEnum.Terminated; } }
        /// <summary>
        /// Only Running counts as started, so a worker in Cancelling reports neither started nor
        /// finished.
        /// </summary>
        public bool IsTaskStarted { get { return _state == AsyncWorkerStateEnum.Running; } }
        /// <summary>
        /// Covers the aborted states plus Failed and Complete, so every aborted state is also
        /// finished, but a failed or completed one is not aborted.
        /// </summary>
        public bool IsTaskFinished { get { return _state == AsyncWorkerStateEnum.Cancelled || _state == AsyncWorkerStateEnum.Terminated || _state == AsyncWorkerStateEnum.Failed || _state == AsyncWorkerStateEnum.Complete; } }
        #endregion
    }

    public class ColumnParsedEventHandlerArgs : EventArgs
    {
        #region Fields

        private int _columnIndex;
        private string _value;

        #endregion

        #region Constructors

        public ColumnParsedEventHandlerArgs(int aColumnIndex, string aValue)
        {
            _columnIndex = aColumnIndex;
            _value = aValue;
        }

        #endregion

        #region Properties

        public int ColumnIndex { get { return _columnIndex; } }
        /// <summary>
        /// Because the args object is shared with the raiser, text a handler assigns here can be
        /// read back after the event fires.
        /// </summary>
        public string Value { get { return _value; } set { _value = value; } }

        #endregion
    }
}
