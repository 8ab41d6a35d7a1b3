using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace WELTEZA
{
    /// <summary>
    /// Tells whether the main application is running: it holds a shared-memory block, backed by
    /// the file of that name in the temp folder, for as long as it runs.
    /// </summary>
    public class SharedMem : IDisposable
    {
        private FileStream fsblock;
        private MemoryMappedFile mmfblock;

        public static string PathOfBlock(string sName)
        {
            return Path.Combine(Path.GetTempPath(), sName);
        }

        public bool IsProxyRunning(string sName)
        {
            try
            {
                fsblock = new FileStream(PathOfBlock(sName), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                mmfblock = MemoryMappedFile.CreateFromFile(fsblock, null, 0, MemoryMappedFileAccess.Read, HandleInheritability.None, true);
                return true;
            }
            catch (Exception)
            {
                Dispose();
                return false;
            }
        }

        public void Dispose()
        {
            if (mmfblock != null)
                mmfblock.Dispose();
            if (fsblock != null)
                fsblock.Dispose();
            mmfblock = null;
            fsblock = null;
        }
    }
}
