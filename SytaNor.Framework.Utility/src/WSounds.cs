using SoundDevice;

namespace SytaNor.Framework.Utility
{
    /// <summary>
    /// Plays short wave sounds (keypad tones, ring, hang-up) on the sound device.
    /// </summary>
    public class WSounds
    {
        /// <summary>
        /// Flag for Play: return at once and let the sound play on.
        /// </summary>
        public int SND_ASYNC = 0x0001;

        /// <summary>
        /// False when the file can't be played.
        /// </summary>
        public bool Play(string FileName, int Flags)
        {
            return SystemSound.Play(FileName, (Flags & SND_ASYNC) != 0);
        }
    }
}
