using System;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   RemoveEncryption
    /// 
    /// Description	:   This class removes the encryption of a copied NSF file, through the
    ///                 converter's RemoveEncryption.
    ///
    public class RemoveEncryption
    {
        #region User defined variables
        public Domino.NotesSession _EncryptionNotesSession = null;
        #endregion

        #region Public methods
        public void removeEncryption(string p_strNsfPath, string p_strNsfPwd)
        {
            NsfToPstConversion objConversion = new NsfToPstConversion(null);
            objConversion._EncryptionNotesSession = _EncryptionNotesSession;
            objConversion.RemoveEncryption(p_strNsfPath, p_strNsfPwd);
        }
        #endregion
    }
}
