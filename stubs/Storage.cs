// Stand-in for XNA 3.1's Microsoft.Xna.Framework.Storage, which MonoGame does not have. There is one
// storage device, a folder on disk: TANKGAME_STORAGE when that is set, else TankGame under the
// user's local application data. A container is a folder in it, made when it is opened.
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
                string root = Environment.GetEnvironmentVariable("TANKGAME_STORAGE");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(
                        Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "TankGame");
                return root;
            }
        }

        public bool IsConnected
        {
            get { return true; }
        }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(Directory.CreateDirectory(Path.Combine(RootPath, titleName)).FullName);
        }
    }

    public class StorageContainer : IDisposable
    {
        public StorageContainer(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public void Dispose()
        {
        }
    }
}
