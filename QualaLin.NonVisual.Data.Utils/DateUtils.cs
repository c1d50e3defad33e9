using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Summary description for DateUtils.
    /// </summary>
    public class DateUtils : DateUtilsBase
    {
        #region Public Fields -----------------------------------------------------------
        /// <summary>
        /// A singleton instantiation of the DataUtils class. You can have mulitple 
        /// instances, but I think create too many singleton instances is inefficent.
        /// </summary>
        public static readonly DateUtilsBase Instance = new DateUtils();
        #endregion 

        #region Public Methods ----------------------------------------------------------
        /// <summary>
        /// Tests whether the date given is an Pelvotec Holiday. Pelvotec is closed for business 
        /// on their holidays and this date is not considered a work date or a server
        /// date. 
        /// </summary>
        /// <param name="aDate">The date to test whether it is a holiday.</param>
        /// <returns><c>true</c> if the date is holiday, otherwise <c>false</c>.</returns>
        public override bool IsDateAHoliday(DateTime aDate)
        {
            // Each check opens a new database access object and runs the stored procedure, with no
            // caching of results.
            using(DbAccessBase lDbAccess                 = DbAccessFactory.CreateDbAccessObject()) 
            {
                lDbAccess.SetParameter("@Date", DbType.DateTime, aDate, ParameterDirection.Input);
                // The scalar returned by the procedure is converted with Convert.ToBoolean, so it
                // must be a value that converts to a boolean.
                return Convert.ToBoolean(lDbAccess.ExecuteScalar(CommandType.StoredProcedure,
                    AppController.AppSettings.ApplicationDataDatabaseObjectName("usp_IsDateAnPelvotecHoliday")));
            }
        }
        #endregion 
    }
}
