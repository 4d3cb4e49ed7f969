using System.Runtime.CompilerServices;

// The configurator builds on ProgressEventArgs, OutputHelper and InstallationUtils, which are
// compiled once, here.
[assembly: InternalsVisibleTo("FENSAREX.SharePoint.WinApp.SPEM.Configurator")]
