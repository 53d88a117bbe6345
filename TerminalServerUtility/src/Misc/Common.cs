/*
 * Declares two int-backed enums: size units in ascending order from Byte to Terabyte, and kinds of
 * list column, with Unknown as the default.
 */
using System;
using System.Management;
using TerminalServerUtility.DAL;
using Microsoft.Win32;
using log4net.Config;

namespace TerminalServerUtility.Misc
{
    /// <summary>
    /// Unités
    /// </summary>
    public enum BaseUnit : int
    {
        Byte,
        Kilobyte,
        Megabyte,
        Gigabyte,
        Terabyte,
    }

    /// <summary>
    /// Type de colonne
    /// </summary>
    public enum ColumnType : int
    {
        Unknown,
        User,
        SessionID,
        Process,
        ProcessImage,
    }
}
