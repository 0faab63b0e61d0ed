using System;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   RemoveEncryption
    /// 
    /// Description	:   This class removes the encryption of a copied NSF file.
    ///
    public class RemoveEncryption
    {
        #region User defined variables
        public Domino.NotesSession _EncryptionNotesSession = null;
        #endregion

        #region Public methods
        public void removeEncryption(string p_strNsfPath, string p_strNsfPwd)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
