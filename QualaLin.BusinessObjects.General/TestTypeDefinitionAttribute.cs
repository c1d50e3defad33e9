using System;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Names the assembly file and class that run a metric test type, and whether that test
    /// aggregates other tests.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class TestTypeDefinitionAttribute : Attribute
    {
        private Boolean _isAggregator;
        private String _assemblyPartialFileName;
        private String _fullyQualifiedClassName;

        public TestTypeDefinitionAttribute(Boolean aIsAggregator, String aAssemblyPartialFileName, String aFullyQualifiedClassName)
        {
            _isAggregator = aIsAggregator;
            _assemblyPartialFileName = aAssemblyPartialFileName;
            _fullyQualifiedClassName = aFullyQualifiedClassName;
        }

        /// <summary>
        /// True when the test groups other tests.
        /// </summary>
        public Boolean IsAggregator
        {
            get { return _isAggregator; }
        }

        /// <summary>
        /// File name of the assembly that holds the test class, e.g. "QualaLin.NonVisual.Data.Utils.dll".
        /// </summary>
        public String AssemblyPartialFileName
        {
            get { return _assemblyPartialFileName; }
        }

        /// <summary>
        /// Full name of the class that runs the test.
        /// </summary>
        public String FullyQualifiedClassName
        {
            get { return _fullyQualifiedClassName; }
        }
    }
}
