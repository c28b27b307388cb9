// Stand-in for Office's shared library (Microsoft.Office.Core): the enums and the document
// property that the project calls. DocumentProperties itself is Office's own interface, compiled
// in from TalreTo/src/Microsoft/Office/Core.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateToggle = -3, msoTriStateMixed = -2 }

    public enum MsoAutomationSecurity { msoAutomationSecurityLow = 1, msoAutomationSecurityByUI = 2, msoAutomationSecurityForceDisable = 3 }

    public enum MsoDocProperties { msoPropertyTypeNumber = 1, msoPropertyTypeBoolean = 2, msoPropertyTypeDate = 3, msoPropertyTypeString = 4, msoPropertyTypeFloat = 5 }

    public class DocumentProperty
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
