// The SharePoint backup helper stand-in (SPBackup/) reads the farm through the farm file helpers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SPBackup")]
