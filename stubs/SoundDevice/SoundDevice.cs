// Stand-in for the machine's sound device (the Windows multimedia player and system-sound calls that
// SytaNor.Framework.Utility's MP3Player and WSounds drive): it produces no sound. It checks the file it is given and keeps
// what a device holds: the open file, whether it plays, is paused or loops, and the last sound played.
using System.IO;

namespace SoundDevice
{
    public enum DeviceState { Stopped, Playing, Paused }

    public class MediaDevice
    {
        public string FileName { get; private set; }
        public DeviceState State { get; private set; }
        public bool Looping { get; private set; }

        /// <summary>
        /// Opens a media file; false, with nothing open, when the file does not exist.
        /// </summary>
        public bool Open(string fileName)
        {
            Close();
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return false;
            FileName = fileName;
            return true;
        }

        /// <summary>
        /// Plays from the start, or goes on from where a pause left it.
        /// </summary>
        public void Play(bool loop)
        {
            if (FileName == null)
                return;
            Looping = loop;
            State = DeviceState.Playing;
        }

        public void Pause()
        {
            if (State == DeviceState.Playing)
                State = DeviceState.Paused;
        }

        public void Stop()
        {
            State = DeviceState.Stopped;
        }

        public void Close()
        {
            FileName = null;
            State = DeviceState.Stopped;
            Looping = false;
        }
    }

    public static class SystemSound
    {
        public static string LastPlayed { get; private set; }

        /// <summary>
        /// Plays a wave file, waiting for its end unless async; false when the file does not exist.
        /// </summary>
        public static bool Play(string fileName, bool async)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return false;
            LastPlayed = fileName;
            return true;
        }
    }
}
