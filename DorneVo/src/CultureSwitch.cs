/*
 * Temporarily switches the current thread's culture to a named one, restoring the earlier culture
 * when disposed, as in a using block.
 */
using System;
using System.Globalization;
using System.Threading;


namespace DorneVo
{
    public class CultureSwitch : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the culture in
        /// force before the switch.
        /// </summary>
        private readonly CultureInfo initialCulture = Thread.CurrentThread.CurrentCulture;

        public CultureSwitch(string cultureString)
        {
            // An unknown name throws here, leaving the thread's culture unchanged.
            var culture = new CultureInfo(cultureString);
            Thread.CurrentThread.CurrentCulture = culture;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = this.initialCulture;
        }
    }
}
