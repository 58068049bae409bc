// Stand-in for the EasyStorage library (not served on NuGet): only the members the game calls.
// The save device is a per-user folder (the local application data folder, EasyStorage/), with one
// folder per container name; files are written and read for real.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public enum Language
    {
        English
    }

    public enum SaveDeviceEventResponse
    {
        Force
    }

    public static class EasyStorageSettings
    {
        private static Language[] supportedLanguages;

        //Function to set the languages of the device prompts: this device has no prompt to show.
        public static void SetSupportedLanguages(params Language[] languages)
        {
            supportedLanguages = languages;
        }
    }

    public delegate void FileAction(Stream stream);

    public class FileActionCompletedEventArgs : EventArgs
    {
        public FileActionCompletedEventArgs(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; private set; }
    }

    public delegate void SaveCompletedEventHandler(object sender, FileActionCompletedEventArgs args);

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public interface IAsyncSaveDevice
    {
        event SaveCompletedEventHandler SaveCompleted;
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
        void Load(string containerName, string fileName, FileAction loadAction);
        bool FileExists(string containerName, string fileName);
    }

    public class SharedSaveDevice : IGameComponent, IAsyncSaveDevice
    {
        private string rootFolder;

        public event SaveCompletedEventHandler SaveCompleted;
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;

        public void Initialize()
        {
        }

        //Function to choose the device: the one folder of this user is always there.
        public void PromptForDevice()
        {
            rootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "EasyStorage");
        }

        private string getPath(string containerName, string fileName)
        {
            if (rootFolder == null)
            {
                throw new InvalidOperationException("No storage device has been selected.");
            }
            return Path.Combine(rootFolder, containerName, fileName);
        }

        //Function to write a file, then tell the listeners it is saved.
        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            string path = getPath(containerName, fileName);
            Exception error = null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    saveAction(stream);
                }
            }
            catch (Exception exception)
            {
                error = exception;
            }
            if (SaveCompleted != null)
            {
                SaveCompleted(this, new FileActionCompletedEventArgs(error));
            }
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (FileStream stream = new FileStream(getPath(containerName, fileName), FileMode.Open, FileAccess.Read))
            {
                loadAction(stream);
            }
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(getPath(containerName, fileName));
        }
    }
}
