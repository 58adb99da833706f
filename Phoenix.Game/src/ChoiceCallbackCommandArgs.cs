using System;
using DalviVan;

/// <summary>
/// Carries the yes/no answer callback of the generic choice popup (UIChoicePopUpBehaviour)
/// through the console-command queue ("g_appendPopUp choicePopUp ...").
/// </summary>
public class ChoiceCallbackCommandArgs : ConsoleCommandArgs
{
    public Action<bool> Callback { get; set; }
}
