using System.Runtime.InteropServices;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   ComObject
    /// 
    /// Description	:   Releases the COM objects of Lotus Notes, Redemption and ole32. An object that
    ///                 is not a COM object (a managed one) is left to the garbage collector, where
    ///                 Marshal.ReleaseComObject would throw.
    ///
    internal static class ComObject
    {
        /// <summary>
        /// Releases a COM object as Marshal.ReleaseComObject does; returns 0 for any other object.
        /// </summary>
        public static int ReleaseComObject(object p_objCom)
        {
            return Marshal.IsComObject(p_objCom) ? Marshal.ReleaseComObject(p_objCom) : 0;
        }
    }
}
