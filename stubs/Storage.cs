// Stand-in for XNA's Microsoft.Xna.Framework.Storage (StorageDevice, StorageContainer), which
// MonoGame does not have and no registry serves. It keeps real files in a folder named after the
// container, under the user's local application data folder. Only the members that
// SaveLoad/XmlHelper.cs calls are here.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return new DoneResult(new StorageDevice(), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((DoneResult)result).value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.Create), displayName);
            return new DoneResult(new StorageContainer(folder), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((DoneResult)result).value;
        }

        /// <summary>
        /// The work is done at once, so the result is complete and its wait handle already set.
        /// </summary>
        private sealed class DoneResult : IAsyncResult
        {
            public readonly object value;

            public DoneResult(object value, AsyncCallback callback, object state)
            {
                this.value = value;
                AsyncState = state;
                AsyncWaitHandle = new ManualResetEvent(true);
                callback?.Invoke(this);
            }

            public object AsyncState { get; }
            public WaitHandle AsyncWaitHandle { get; }
            public bool CompletedSynchronously => true;
            public bool IsCompleted => true;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string folder;

        public StorageContainer(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        public bool FileExists(string file) => File.Exists(Path.Combine(folder, file));

        public Stream OpenFile(string file, FileMode mode) => File.Open(Path.Combine(folder, file), mode);

        public Stream CreateFile(string file) => File.Create(Path.Combine(folder, file));

        public void DeleteFile(string file) => File.Delete(Path.Combine(folder, file));

        public void Dispose()
        {
        }
    }
}
