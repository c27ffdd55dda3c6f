/*
 * Exception with optional message; FrmViewEdit shows it when a service call fails.
 */
using System;


namespace TalneTor.Entity
{
    public class AlteTixException : Exception
    {
        public AlteTixException() { }

        public AlteTixException(string msg) : base(msg) {}
    }
}
