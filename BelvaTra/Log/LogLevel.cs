/*
 * Ranks log severity; values rise from zero, with All lowest and Fatal highest.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Principal;

namespace BelvaTra.Log
{
    public enum LogLevel
    {
        All,
        Debug,
        Info,
        Warning,
        Error,
        Exception,
        Fatal,
    } 
}
