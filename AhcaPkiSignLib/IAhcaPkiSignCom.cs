/*
 * Declares the managed binding for an unmanaged COM interface, identified by its GUID; strings
 * cross to native code as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace AhcaPkiSignLib
{
    /// <summary>
    /// With an IUnknown-only interface, calls go through vtable slots in declaration order, so
    /// adding, removing or reordering members here breaks calls to the native object.
    /// </summary>
    [ComImport]
    [Guid("CB8195F2-90E0-4BDB-8B74-9A15ACB51EEE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAhcaPkiSignCom
    {
        /// <summary>
        /// Without PreserveSig, a failing native HRESULT becomes a COMException, and the returned
        /// int is the method's out value.
        /// </summary>
        int SetPasswd([MarshalAs(UnmanagedType.BStr)] string ProviderName, [MarshalAs(UnmanagedType.BStr)] string Password, Int32 lCKType);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastErrorInfo();
        int ClearPasswd();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCertInfo([In] [MarshalAs(UnmanagedType.BStr)] string CertPem, [In] Int32 lItem, [In] [MarshalAs(UnmanagedType.BStr)] string ExOid);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetKeySN();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCertPem([In] Int32 lCertType);
        int EccSignInit();
        [return: MarshalAs(UnmanagedType.BStr)]
        string EncryptSM2ByCert([In] [MarshalAs(UnmanagedType.BStr)] string srcData, [In] [MarshalAs(UnmanagedType.BStr)] string Base64Cert, [In] [MarshalAs(UnmanagedType.BStr)] string sType);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ECCDecryptByKey([In] [MarshalAs(UnmanagedType.BStr)] string EncData, [In] [MarshalAs(UnmanagedType.BStr)] string Password, [In] [MarshalAs(UnmanagedType.BStr)] string sType);
    }
}
