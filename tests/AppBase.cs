using System;
using System.Reflection;

namespace Tests
{
    /// <summary>
    /// xunit sets the test domain's base folder without the trailing separator that the program's
    /// own domain has, and label_print appends its template folder to it directly.
    /// </summary>
    internal static class AppBase
    {
        public static void EndWithSeparator()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(AppDomain.CurrentDomain, null);
            if (!setup.ApplicationBase.EndsWith("/")) setup.ApplicationBase += "/";
        }
    }
}
