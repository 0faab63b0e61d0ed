/*
 * Declares COM interop for the ole32 IStorage and IEnumSTATSTG interfaces and two STGM flags, so
 * managed code can open a compound file, enumerate its elements and open the streams inside it.
 * Each interface has a fixed GUID and derives from IUnknown, so the runtime binds each method to a
 * vtable slot by declaration order.
 */
using System;
using System.Runtime.InteropServices;
using IStream = System.Runtime.InteropServices.ComTypes.IStream;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace QUARENOR.MailMigration
{
    /// <summary>
    /// The ole32 structured storage interfaces that MailImportForm reads .msg files through.
    /// </summary>
    [ComImport, Guid("0000000b-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStorage
    {
        /// <summary>
        /// Keep these members in this exact order: calls go through vtable slots, and moving or
        /// deleting one would call the wrong native method.
        /// </summary>
        void CreateStream(string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStream ppstm);
        void OpenStream(string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IStream ppstm);
        void CreateStorage(string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStorage ppstg);
        void OpenStorage(string pwcsName, IStorage pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstg);
        void CopyTo(uint ciidExclude, Guid[] rgiidExclude, IntPtr snbExclude, IStorage pstgDest);
        void MoveElementTo(string pwcsName, IStorage pstgDest, string pwcsNewName, uint grfFlags);
        void Commit(uint grfCommitFlags);
        void Revert();
        void EnumElements(uint reserved1, IntPtr reserved2, uint reserved3, out IEnumSTATSTG ppenum);
        void DestroyElement(string pwcsName);
        void RenameElement(string pwcsOldName, string pwcsNewName);
        void SetElementTimes(string pwcsName, FILETIME pctime, FILETIME patime, FILETIME pmtime);
        void SetClass(ref Guid clsid);
        void SetStateBits(uint grfStateBits, uint grfMask);
        void Stat(out STATSTG pstatstg, uint grfStatFlag);
    }

    [ComImport, Guid("0000000d-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumSTATSTG
    {
        /// <summary>
        /// PreserveSig returns the raw HRESULT instead of throwing: 0 (S_OK) when all celt elements
        /// were fetched, 1 (S_FALSE) when fewer were, which is how enumeration ends.
        /// </summary>
        [PreserveSig]
        uint Next(uint celt, [MarshalAs(UnmanagedType.LPArray), Out] STATSTG[] rgelt, out uint pceltFetched);
        void Skip(uint celt);
        void Reset();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumSTATSTG Clone();
    }

    /// <summary>
    /// READ is 0, so READ | SHARE_EXCLUSIVE equals 0x10, and the flag value alone decides the mode.
    /// </summary>
    [Flags]
    public enum STGM : int
    {
        READ = 0x0,
        SHARE_EXCLUSIVE = 0x10
    }
}
