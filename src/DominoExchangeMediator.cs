namespace QUARENOR.MailMigration
{
    /// <summary>
    /// Mediates between the Domino source and the Exchange target of a migration kind
    /// (MigrationType). It holds no members yet: nothing calls into it.
    /// </summary>
    class DominoExchangeMediator
    {
    }
}
