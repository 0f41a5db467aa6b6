// Stand-in for the audio plug-in's event group type (DarkTonic.MasterAudio), which
// ICustomEventReceiver names and nothing in the game uses.
namespace DarkTonic.MasterAudio
{
    public class AudioEventGroup
    {
    }
}
