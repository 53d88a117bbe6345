/*
 * Button codes sit in the low bits and icon codes from 0x10 up, so one of each is combined with
 * bitwise OR.
 */
using System;

namespace TerminalServerUtility.TS.Enum
{
    /// <summary>
    /// MessageBox styles
    /// </summary>
    [Flags()]
    public enum MessageStyle : int
    {
        MB_OK = 0x0,
        MB_OKCANCEL = 0x1,
        MB_ABORTRETRYIGNORE = 0x2,
        MB_YESNOCANCEL = 0x3,
        MB_YESNO = 0x4,
        MB_RETRYCANCEL = 0x5,
        MB_ICONHAND = 0x10,
        MB_ICONQUESTION = 0x20,
        MB_ICONEXCLAMATION = 0x30,
        MB_ICONASTERISK = 0x40,
        /// <summary>
        /// These are aliases: this name equals MB_ICONASTERISK, and MB_ICONSTOP equals MB_ICONHAND.
        /// </summary>
        MB_ICONINFORMATION = 0x40,
        MB_ICONSTOP = 0x10,
    }
}
