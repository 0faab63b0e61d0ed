using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("QUARENOR.MailMigration.Tests")]
