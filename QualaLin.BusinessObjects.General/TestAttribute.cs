/*
 * Marks a field, at most once, with a flag saying whether it is a system test; the flag is fixed
 * when the attribute is constructed.
 */
using System;

namespace QualaLin.BusinessObjects.General
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class TestAttribute : Attribute
    {
        private Boolean _isSystemTest;


        public TestAttribute(Boolean aIsSystemTest)
        {
            _isSystemTest = aIsSystemTest;
        }

        public Boolean IsSystemTest
        {
            get { return _isSystemTest; }
        }


    }
}
