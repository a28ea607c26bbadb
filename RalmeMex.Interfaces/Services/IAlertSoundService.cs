/*
 * Plays an alert sound file and exposes whether playback is running and which file is playing.
 */
using System.Threading.Tasks;
namespace RalmeMex.Interfaces.Services
{
    public interface IAlertSoundService
    {
        bool IsPlaying { get; }

        string CurrentFile { get; }

        Task PlayAsync(string fileName);
    }
}
