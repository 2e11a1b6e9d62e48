// Stand-in for MouseKeyboardLibrary's global mouse hook: here it only starts and stops.
namespace MouseKeyboardLibrary
{
    public class MouseHook
    {
        public bool IsStarted { get; private set; }

        public void Start()
        {
            IsStarted = true;
        }

        public void Stop()
        {
            IsStarted = false;
        }
    }
}
