// Stand-in for MouseKeyboardLibrary's global keyboard hook: it sees the keys pressed in this
// program's own windows, through a message filter added on Start and removed on Stop.
using System.Windows.Forms;

namespace MouseKeyboardLibrary
{
    public class KeyboardHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        public event KeyEventHandler KeyDown;

        public bool IsStarted { get; private set; }

        public void Start()
        {
            Application.AddMessageFilter(this);
            IsStarted = true;
        }

        public void Stop()
        {
            Application.RemoveMessageFilter(this);
            IsStarted = false;
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if ((m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && KeyDown != null)
            {
                KeyDown(this, new KeyEventArgs((Keys)m.WParam.ToInt32() | Control.ModifierKeys));
            }
            return false;
        }
    }
}
