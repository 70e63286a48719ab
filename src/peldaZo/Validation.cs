using System;
using System.Runtime.InteropServices;
using f;

namespace peldaZo
{
    public class Validation
    {
        /// <summary>
        /// Each string is copied to unmanaged ANSI memory so the native routine receives a
        /// null-terminated char pointer; characters outside the system code page are lost in that
        /// copy.
        /// </summary>
        public unsafe static int ValidateSerialNumber(string serialNumber, string nameBasedKey, string extraDataKey, string publisherKey)
        {
            IntPtr szPubKey = Marshal.StringToHGlobalAnsi(publisherKey);
            IntPtr szExtraKey = Marshal.StringToHGlobalAnsi(extraDataKey);
            IntPtr szNameKey = Marshal.StringToHGlobalAnsi(nameBasedKey);
            IntPtr szSN = Marshal.StringToHGlobalAnsi(serialNumber);
            // All four buffers must stay allocated until this call returns, so they are freed only
            // afterwards.
            int num = Module1.ValidateSerialNumber((sbyte*)szSN.ToPointer(), (sbyte*)szNameKey.ToPointer(), (sbyte*)szExtraKey.ToPointer(), (sbyte*)szPubKey.ToPointer());
            Marshal.FreeHGlobal(szSN);
            Marshal.FreeHGlobal(szNameKey);
            Marshal.FreeHGlobal(szExtraKey);
            Marshal.FreeHGlobal(szPubKey);
            return num;
        }

        /// <summary>
        /// Arguments reach the native routine in the order serial, publisher, activation ID, key,
        /// while allocation runs the other way.
        /// </summary>
        public unsafe static int ValidateActivation(string serialNumber, string publisherID, string activationID, string activationKey)
        {
            IntPtr szActKey = Marshal.StringToHGlobalAnsi(activationKey);
            IntPtr szActID = Marshal.StringToHGlobalAnsi(activationID);
            IntPtr szPubID = Marshal.StringToHGlobalAnsi(publisherID);
            IntPtr szSN = Marshal.StringToHGlobalAnsi(serialNumber);

            int num = Module1.ValidateActivation((sbyte*)szSN.ToPointer(), (sbyte*)szPubID.ToPointer(), (sbyte*)szActID.ToPointer(), (sbyte*)szActKey.ToPointer());
            Marshal.FreeHGlobal(szSN);
            Marshal.FreeHGlobal(szPubID);
            Marshal.FreeHGlobal(szActID);
            Marshal.FreeHGlobal(szActKey);

            return num;
        }

        /// <summary>
        /// Returns the native day number used for licence expiry checks.
        /// </summary>
        public static int Today()
        {
            return Module1.Today();
        }
    }
}
