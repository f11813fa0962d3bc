using SoundDevice;

namespace SytaNor.Framework.Utility
{
    /// <summary>
    /// Plays one audio file at a time on the sound device: Open, then Play, Pause (Play goes on
    /// from there), Stop and Close. Looping repeats the file until Stop.
    /// </summary>
    public class MP3Player
    {
        private readonly MediaDevice _device = new MediaDevice();

        public bool Looping { get; set; }

        /// <summary>
        /// Closes the file open before; a file that does not exist leaves nothing open, and the
        /// other calls then do nothing.
        /// </summary>
        public void Open(string FileName)
        {
            _device.Open(FileName);
        }

        public void Play()
        {
            _device.Play(Looping);
        }

        public void Pause()
        {
            _device.Pause();
        }

        public void Stop()
        {
            _device.Stop();
        }

        public void Close()
        {
            _device.Close();
        }
    }
}
