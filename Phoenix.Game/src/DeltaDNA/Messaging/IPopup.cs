/*
 * Contract for a message popup element. Prepare takes a configuration dictionary, and Show and
 * Close display and hide it. Before and after events are raised around these steps. OnDismiss and
 * OnAction pair with the Dismiss and Action events, which carry PopupEventArgs.
 */
using System;
using System.Collections.Generic;

namespace DeltaDNA.Messaging
{
    /// <summary>
    /// Interface for a in-game message UI element.
    /// </summary>
    public interface IPopup
    {
        event EventHandler BeforePrepare;
        event EventHandler AfterPrepare;

        event EventHandler BeforeShow;
        event EventHandler BeforeClose;

        event EventHandler AfterClose;

        event EventHandler<PopupEventArgs> Dismiss;
        event EventHandler<PopupEventArgs> Action;

        void Prepare(Dictionary<string, object> configuration);
        void Show();
        void Close();

        void OnDismiss(PopupEventArgs eventArgs);
        void OnAction(PopupEventArgs eventArgs);
    }
}
