using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.FileBasedDataSource
{
    /// <summary>
    /// Receives the file events of a file based data source.
    /// </summary>
    public interface IFileBasedDataSourceLogger
    {
        /// <summary>A payload to save did not hold the data object; nothing was written to path.</summary>
        void CorrespondingDataFound(string path, ConfigDataObject configDataObject);

        void LoadingFile(string path, ConfigDataObject configDataObject);

        void SavingFile(string path, ConfigDataObject configDataObject);
    }
}
