// Stand-in for XNA 3.1's storage devices (Microsoft.Xna.Framework.Storage), which MonoGame does not have.
// The one device is a local directory: TALDADEX_STORAGE names it, else "Taldadex" under the user's local
// application data. Each container is a folder in it, created when opened.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public static string RootPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("TALDADEX_STORAGE") ?? System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Taldadex");
            }
        }

        public bool IsConnected
        {
            get { return true; }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(Directory.CreateDirectory(System.IO.Path.Combine(RootPath, titleName)).FullName);
        }
    }

    public class StorageContainer : IDisposable
    {
        internal StorageContainer(string path) { Path = path; }

        public string Path { get; }

        public void Dispose() { }
    }
}
