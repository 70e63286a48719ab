/*
 * Exposes native serial-number, activation and date routines to managed callers. Each string
 * argument is copied into unmanaged ANSI memory, its pointer is passed to the matching native
 * function, and each buffer is freed once the call returns, so the native side must not keep those
 * pointers. Native result codes come back unchanged.
 */
using System;
using System.Runtime.InteropServices;
using f;

namespace peldaZo
{
    public class Validation
    {
        public unsafe static int ValidateSerialNumber(string serialNumber, string nameBasedKey, string extraDataKey, string publisherKey)
        {
            int num;
            IntPtr ptr;
            IntPtr ptr2;
            IntPtr ptr3;
            IntPtr ptr4;
            ptr4 = new IntPtr();
            ptr3 = new IntPtr();
            ptr2 = new IntPtr();
            ptr = new IntPtr();
            // Arguments are marshalled in reverse order, and publisherKey ends up as the native
            // call's last parameter.
            IntPtr stringPointer = ptr = Marshal.StringToHGlobalAnsi(publisherKey);
            IntPtr validKeys_ = ptr2 = Marshal.StringToHGlobalAnsi(extraDataKey);
            IntPtr ptrKeys = ptr3 = Marshal.StringToHGlobalAnsi(nameBasedKey);
            IntPtr szSN = ptr4 = Marshal.StringToHGlobalAnsi(serialNumber);
            num = Module1.ValidateSerialNumber((sbyte*)szSN.ToPointer(), (sbyte*)ptrKeys.ToPointer(), (sbyte*)validKeys_.ToPointer(), (sbyte*)stringPointer.ToPointer());
            Marshal.FreeHGlobal(ptr4);
            Marshal.FreeHGlobal(ptr3);
            Marshal.FreeHGlobal(ptr2);
            Marshal.FreeHGlobal(ptr);
            // Both branches yield num, so zero and any nonzero code pass through as is.
            return (num == 0) ? 0 : num;
        }

        public unsafe static int ValidateActivation(string serialNumber, string publisherID, string activationID, string activationKey)
        {
            IntPtr szActKey = new IntPtr();
            IntPtr szActID = new IntPtr();
            IntPtr szPubID = new IntPtr();
            IntPtr szSN = new IntPtr();

            // StringToHGlobalAnsi uses the system ANSI code page, so characters it cannot map do
            // not reach the native check as typed.
            szActKey = Marshal.StringToHGlobalAnsi(activationKey);
            szActID = Marshal.StringToHGlobalAnsi(activationID);
            szPubID = Marshal.StringToHGlobalAnsi(publisherID);
            szSN = Marshal.StringToHGlobalAnsi(serialNumber);

            int num;
            num = Module1.ValidateActivation((sbyte*)szSN.ToPointer(), (sbyte*)szPubID.ToPointer(), (sbyte*)szActID.ToPointer(), (sbyte*)szActKey.ToPointer());
            Marshal.FreeHGlobal(szSN);
            Marshal.FreeHGlobal(szPubID);
            Marshal.FreeHGlobal(szActID);
            Marshal.FreeHGlobal(szActKey);

            return num;
        }

        /// <summary>
        /// Returns the native routine's value without conversion.
        /// </summary>
        public static int Today()
        {
            int num = Module1.Today();
            return num;
        }
    }
}
