// Stand-in for the DeltaDNA SDK (namespace DeltaDNA.Messaging): the event arguments named by the repo's
// DeltaDNA.Messaging.IPopup. No member of them is used.
using System;

namespace DeltaDNA.Messaging
{
    public class PopupEventArgs : EventArgs
    {
    }
}
