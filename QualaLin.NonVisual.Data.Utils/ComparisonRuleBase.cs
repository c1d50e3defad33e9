using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// ComparisonRuleBase is a base class for creating rules that will be used when
    /// comparing rows in two different DataTables.
    /// </summary>
    public abstract class ComparisonRuleBase
    {
        /// <summary>
        /// Each rule instance initialises only once, and does so on the first pair of rows it
        /// compares.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Derived classes should override this method to provide comparison
        /// logic.
        /// </summary>
        /// <param name="aRowVersion1">DataRow from version 1 to compare.</param>
        /// <param name="aRowVersion2">DataRow from version 2 to compare.</param>
        /// <returns>True if the rows are equal, otherwise false.</returns>
        protected abstract bool DoIsEqual(DataRow aRowVersion1, DataRow aRowVersion2);


        /// <summary>
        /// Initialize provides an override point prior to calling DoIsEqual in case there are
        /// additional init that should be performed prior to running the first comparison
        /// </summary>
        /// <param name="aRowVersion1">DataRow from version 1 to compare.</param>
        /// <param name="aRowVersion2">DataRow from version 2 to compare.</param>
        protected virtual void Initialize(DataRow aRowVersion1, DataRow aRowVersion2) {}


        /// <summary>
        /// This method is called internally to check the state of the initialization.
        /// </summary>
        /// <param name="aRowVersion1">DataRow from version 1 to compare.</param>
        /// <param name="aRowVersion2">DataRow from version 2 to compare.</param>
        /// <returns>True if the rows are equal, otherwise false.</returns>
        internal bool IsEqual(DataRow aRowVersion1, DataRow aRowVersion2)
        {
            // If not initialized, call hook and mark us as initialized
            if (!_isInitialized)
            {
                // The first pair of rows is passed to the hook so the rule can inspect columns,
                // for example. Later pairs skip the hook. There is no locking, so sharing one rule
                // instance across threads could run the hook twice.
                Initialize(aRowVersion1, aRowVersion2);
                // The flag is set after the hook returns. If Initialize throws, the next
                // comparison calls it again.
                _isInitialized = true;
            }

            // Return validation rule implemented by concrete class
            return DoIsEqual(aRowVersion1, aRowVersion2);
        }
    }
}
