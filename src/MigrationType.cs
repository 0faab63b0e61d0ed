/*
 * Abstract base that keeps a DominoExchangeMediator reference for derived classes, set only by the
 * one-argument constructor.
 */
using System.Windows.Forms;
using System.DirectoryServices;
using log4net;
using QUARENOR.MailMigration;
using System.Security.Cryptography;

namespace QUARENOR.MailMigration
{
    abstract class MigrationType
    {
        protected DominoExchangeMediator m_objMediator;
        /// <summary>
        /// Leaves m_objMediator null, so a subclass built this way must assign it before use.
        /// </summary>
        public MigrationType()
        {

        }

        public MigrationType(DominoExchangeMediator p_objMediator)
        {
            m_objMediator = p_objMediator;
        }
    }
}
