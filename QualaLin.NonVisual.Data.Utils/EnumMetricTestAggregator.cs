using System;
using System.Collections;
using System.Reflection;

using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Builds one EnumMetricTest for every enum marked for database synchronisation in the
    /// application assemblies.
    /// </summary>
    public class EnumMetricTestAggregator : MetricTestAggregator
    {
        /// <summary>
        /// Set in InitializeBeforeExecution and read later by DoBeforeRunTest, so the initialiser
        /// has to run first.
        /// </summary>
        private EnumMetricTest.EnumMetricSourceEnum _source;

        public EnumMetricTestAggregator(MetricTestTypeEnum aMetricTestType) : base(aMetricTestType) { }

        // This method is called by the super-class in the overloaded Execute method
        // during the call's initialization. It just provides an override of the 
        // version of the base method call that takes a single argument of source.
        public void InitializeBeforeExecution(EnumMetricTest.EnumMetricSourceEnum aSource)
        {
            // Stored before the description is built, because the source is needed again when the
            // tests are created.
            _source = aSource;

            // We know XML and Code - just pull out the enumeration name from the enumeration
            string sourceDescription = aSource.ToString();

            // Only a database source gets the server name appended, for example "Database
            // [SQLPROD01]", so reports show which server the enums came from.
            if (aSource == EnumMetricTest.EnumMetricSourceEnum.Database)
            {
                // Pull out the name of the server the enumerations were pulled from
                ConnectionStringParser connectionString = new ConnectionStringParser(DbAccessFactory.GetConnectionString());
                // Gives null when the connection string has no "data source" key, leaving
                // "Database []".
                sourceDescription = sourceDescription + " [" + connectionString["data source"] + "]";
            }

            // Call the base method with the no-arg Execute() parameter
            base.InitializeBeforeExecution(sourceDescription);
        }


        /// <summary>
        /// DoBeforeRunTest is overridden in order to enumerate each enumType and 
        /// create a corresponding EnumMetricTest for it.
        /// </summary>
        protected override void DoBeforeRunTest()
        {
            // Let our base class run its test first (gets the list of servers)
            base.DoBeforeRunTest();

            // Add a new test for each enum
            AddTestForEachEnum(this, _source);
        }


        /// <summary>
        /// Convenience method for creating an EnumMetricTest for each enum that requires sync validation.
        /// </summary>
        /// <param name="aAggregator"></param>
        /// <param name="aSource"></param>
        private void AddTestForEachEnum(MetricTestAggregator aAggregator, EnumMetricTest.EnumMetricSourceEnum aSource)
        {
            // Call out to our super-class in order to get the list of all of the Enums
            foreach (Type enumType in GetEnumsToVerify())
            {
                // Every enum gets its own test instance, so the results are reported per enum
                // type.
                EnumMetricTest enumMetricTest = new EnumMetricTest(MetricTestTypeEnum.EnumMetricTest);
                enumMetricTest.Initialize(aSource, enumType);
                aAggregator.Add(enumMetricTest);
            }
        }


        /// <summary>
        /// Private method makes it trivial to get all of the enum types we can validate.
        /// </summary>
        /// <returns>ArrayList of enumerations that we can validate against the database.</returns>
        private ArrayList GetEnumsToVerify()
        {
            ArrayList enumArray = new ArrayList();

            // Go load the ApplicationRegistration application Assemblies
            Assembly[] appRegistrationAssemblies = AppController.GetApplicationAssembliesInApplicationCurrentDirectory().ToArray();

            // Use reflection to seek out the attribute on the enumerations in the ApplicationRegistration
            foreach (Assembly appRegistrationAssembly in appRegistrationAssemblies)
            {
                // An enum is kept only when it carries EnumDatabaseSynchronizationAttribute. Enums
                // without it are never compared.
                foreach (Type type in QualaLin.NonVisual.Support.Utils.LoadTypesFromAssembly(appRegistrationAssembly)) if (type.IsEnum && GetSynchronizationAttribute(type) != null) enumArray.Add(type);
            }

            return enumArray;
        }


        /// <summary>
        /// Convenience method returns the attribute at the type level by finding it if it exists.
        /// </summary>
        /// <param name="aType">The type to check for the Synchronization attribute.</param>
        /// <returns>An instance of the attribute or null.</returns>
        private EnumDatabaseSynchronizationAttribute GetSynchronizationAttribute(Type aType)
        {
            // Returns null when the attribute is absent. GetEnumsToVerify treats null as "skip
            // this enum".
            return (EnumDatabaseSynchronizationAttribute)AttributeSupport.GetAttributeFromType(aType, typeof(EnumDatabaseSynchronizationAttribute));
        }
    }
}
