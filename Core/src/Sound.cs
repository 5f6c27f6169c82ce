using System;
using System.IO;
using System.Media;

namespace Core
{
    /// <summary>
    /// The sounds of the alerts, by key ("AL" for a triggered alert). The file chosen for a key is
    /// kept in the Store as "Sound.key"; without one the system beep plays.
    /// </summary>
    public static class Sound
    {
        public static void Play(string key)
        {
            try
            {
                string file = Store.Get("Sound." + key);
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    new SoundPlayer(file).Play();
                else
                    SystemSounds.Beep.Play();
            }
            catch (Exception)
            {
            }
        }

        public static void SaveSoundFilePath()
        {
            Store.Save();
        }
    }
}
